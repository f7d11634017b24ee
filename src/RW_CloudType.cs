/// <summary>
/// Cloud cover amounts, from none to overcast.
/// </summary>
public enum RW_CloudType
{
	None,
	Few,
	Scattered,
	Broken,
	Overcast
}
