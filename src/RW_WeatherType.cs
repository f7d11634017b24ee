/// <summary>
/// Names five weather conditions: clear, fog, rain, storm and snow.
/// </summary>
public enum RW_WeatherType
{
	Clear,
	Fog,
	Rain,
	Storm,
	Snow
}
