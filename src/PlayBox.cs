/// <summary>
/// Holds the challenge or landing session chosen for play.
/// </summary>
public class PlayBox
{
	public ChallengerBase challenger;
	public FastLand fastland;
}
