/*
 * Groups level steps into one phase, stamping each step added through Add with this phase's ID.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelPhase : List<LevelStep>
{
    private int levelPhaseID;

    public LevelPhase(int _id)
    {
        levelPhaseID = _id;
    }

    /// <summary>
    /// Hides List.Add, so calls made through a List&lt;LevelStep&gt; reference skip the stamping.
    /// </summary>
    new public LevelStep Add(LevelStep step)
    {
        step.levelPhaseID = levelPhaseID;

        base.Add(step);

        return step;
    }
}
