/// <summary>
/// A coordinate with its airport ident.
/// </summary>
public class RW_Airport : RW_Coordinate
{
	public string ident;
}
