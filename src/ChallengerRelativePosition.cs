/// <summary>
/// Holds where a challenge starts relative to a reference point: distance, position and heading
/// angles, altitude, and whether the start is a fling; the constructor sets all five.
/// </summary>
public class ChallengerRelativePosition
{
    public float distance = 6000;
    public float positionAngle;
    public float directionAngle;
    public float altitude;
    public bool startFling;

    public ChallengerRelativePosition(bool _startFling, float _positionAngle, float _distance, float _directionAngle, float _altitude)
    {
        startFling = _startFling;
        positionAngle = _positionAngle;
        distance = _distance;
        directionAngle = _directionAngle;
        altitude = _altitude;
    }
}
