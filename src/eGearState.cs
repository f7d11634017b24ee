/// <summary>
/// Four values declared in cycle order, alternating resting and in-transition states.
/// </summary>
public enum eGearState
{
	DOWN,
	TOUP,
	UP,
	TODOWN
}
