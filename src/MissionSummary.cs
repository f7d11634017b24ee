/// <summary>
/// Describes a mission with its index and weather.
/// </summary>
public class MissionSummary
{
	public string missionDescription;

	public int missionIndex;

	public RW_Weather weatherCondition;
}
