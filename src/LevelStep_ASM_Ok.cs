/*
 * Step is accomplished once the active aircraft has ASM switched on and its ASM no longer damaged.
 */
using UnityEngine;

public class LevelStep_ASM_Ok : LevelStep
{

    public LevelStep_ASM_Ok(TextMessageEntity _message) : base(_message) { }

    public override bool isAccomplished()
    {
        return Level.ActiveLevel.ActiveAircraft.AsmOn && !Level.ActiveLevel.ActiveAircraft.damageManager.asm.isCurrentyDamaged;
    }
}
