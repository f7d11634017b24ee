/// <summary>
/// Step polled until altitude drops below the threshold; that same call fires engines 1 and 0 with
/// 0.15 and reports completion.
/// </summary>
public class LevelStep_DamageEngineAtAlt : LevelStep
{
    private float alt;
    public LevelStep_DamageEngineAtAlt(TextMessageEntity me, float _alt) : base(me)
    {
        alt = _alt;
    }
    public override bool isAccomplished()
    {
        if(StateManager.ActiveStateManager.Altitude < alt)
        {
            Level.ActiveLevel.ActiveAircraft.goEngineManager[1].FireEngine(0.15f);
            Level.ActiveLevel.ActiveAircraft.goEngineManager[0].FireEngine(0.15f);
            return true;
        }
        return false;
    }
}
