/*
 * Step is accomplished once the active aircraft's fuel manager is no longer in its ASY state.
 */
using UnityEngine;


public class LevelStep_ASY : LevelStep
{
    public LevelStep_ASY(TextMessageEntity _message, string _tutorialControlName, string _tutorialVerb) : base(_message, _tutorialControlName, _tutorialVerb) { }

    public override bool isAccomplished()
    {
        return !Level.ActiveLevel.ActiveAircraft.fuelManager.isAsyState;
    }

}
