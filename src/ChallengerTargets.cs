/*
 * Holds the three medal thresholds plus the player's record and recent results for one challenge.
 */
using System;

public class ChallengerTargets
{
    public float bronze;
    public float silver;
    public float gold;
    public float userRecord;
    public float lastRecord;
    public float lastPlay;

    /// <summary>
    /// Parameters come in gold, silver, bronze order, the reverse of the field order; the three
    /// record fields stay at 0.
    /// </summary>
    public ChallengerTargets(float g, float s, float b)
    {
        bronze = b;
        silver = s;
        gold = g;
    }

    public override string ToString()
    {
        return String.Format("[ChallengerTargets b:{0:0.00} s:{1:0.00} g:{2:0.00} c:{3:0.00}]",bronze,silver,gold,userRecord);
    }
}
