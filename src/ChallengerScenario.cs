/// <summary>
/// Adds an airport ident and a reverse flag to the start position; the second constructor copies
/// each field of an existing position into the base one.
/// </summary>
public class ChallengerScenario : ChallengerRelativePosition
{
    public string airportIdent = "VRMM";
    public bool reverse;

    public ChallengerScenario(string ident, bool _reverse, bool _startFling, float _positionAngle, float _distance, float _directionAngle, float _altitude): base(_startFling, _positionAngle, _distance, _directionAngle, _altitude)
    {
        airportIdent = ident;
        reverse = _reverse;
    }

    public ChallengerScenario(string ident, bool _reverse, ChallengerRelativePosition position) : base (position.startFling, position.positionAngle, position.distance, position.directionAngle, position.altitude)
    {
        airportIdent = ident;
        reverse = _reverse;
    }
}
