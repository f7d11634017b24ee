/*
 * Step that advances a ChallengerController on every completion poll and completes when the
 * challenger does.
 */
using UnityEngine;

public class LevelStep_Challenger : LevelStep
{
    private ChallengerController challenger;

    public LevelStep_Challenger(ChallengerController _challenger) : base(null)
    {
        challenger = _challenger;
    }

    public override bool isAccomplished()
    {
        challenger.Update();
        // A completed challenger does not count once the game is over.
        if (challenger.isCompleted && Master.GameState != eGameState.GAMEOVER)
        {
            return true;
        }
        return false;
    }

}
