/// <summary>
/// Names a simulator session kind and its weather.
/// </summary>
public class FlightSimulator
{
	public enum FlightSimulatorType
	{
		FastLand,
		Land,
		Takeoff
	}

	public FlightSimulatorType type;

	public RW_Weather weatherCondition;
}
