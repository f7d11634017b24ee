/// <summary>
/// Records whether one aircraft part is currently damaged.
/// </summary>
public class Damage
{
	public bool isCurrentyDamaged;
}
