/// <summary>
/// An aircraft with only the shared state from AircraftBase.
/// </summary>
public class Aircraft : AircraftBase
{
}
