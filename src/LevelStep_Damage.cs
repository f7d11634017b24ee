/// <summary>
/// Step that injects damage into the active aircraft's damage manager when initialised and defines
/// no completion check of its own. The mask selects which of five components are affected: speed
/// sensor, altitude sensor, ASM, left tank, right tank; bits are tested independently, so any
/// combination works. Without a Damage object, each selected component's existing entry just has
/// isCurrentyDamaged set true; with one, that same object replaces each selected entry, so several
/// masked components then share one instance. For example, a mask of LeftTank|RightTank with a
/// Damage d leaves both tanks referring to d. A mask with none of these bits changes nothing.
/// </summary>
public class LevelStep_Damage : LevelStep
{
    private DamagesManager.DamageMask damageMask;
    private Damage damage;

    public LevelStep_Damage(DamagesManager.DamageMask _damageMask, Damage _damage) : base(null)
    {
        damageMask = _damageMask;
        damage = _damage;
    }

    public LevelStep_Damage(DamagesManager.DamageMask _damageMask) : base(null)
    {
        damageMask = _damageMask;
        damage = null;
    }

    public override void Init()
    {
        var damageManager = Level.ActiveLevel.ActiveAircraft.damageManager;
        if (damage == null)
        {
            if ((damageMask & DamagesManager.DamageMask.SpeedSensor) != 0)
            {
                damageManager.speedSensor.isCurrentyDamaged = true;
            }
            if ((damageMask & DamagesManager.DamageMask.AltitudeSensor) != 0)
            {
                damageManager.altitudeSensor.isCurrentyDamaged = true;
            }
            if ((damageMask & DamagesManager.DamageMask.ASM) != 0)
            {
                damageManager.asm.isCurrentyDamaged = true;
            }
            if ((damageMask & DamagesManager.DamageMask.LeftTank) != 0)
            {
                damageManager.leftTank.isCurrentyDamaged = true;
            }
            if ((damageMask & DamagesManager.DamageMask.RightTank) != 0)
            {
                damageManager.rightTank.isCurrentyDamaged = true;
            }
        }
        else
        {
            if ((damageMask & DamagesManager.DamageMask.SpeedSensor) != 0)
            {
                damageManager.speedSensor = damage;
            }
            if ((damageMask & DamagesManager.DamageMask.AltitudeSensor) != 0)
            {
                damageManager.altitudeSensor = damage;
            }
            if ((damageMask & DamagesManager.DamageMask.ASM) != 0)
            {
                damageManager.asm = damage;
            }
            if ((damageMask & DamagesManager.DamageMask.LeftTank) != 0)
            {
                damageManager.leftTank = damage;
            }
            if ((damageMask & DamagesManager.DamageMask.RightTank) != 0)
            {
                damageManager.rightTank = damage;
            }
        }
    }
}
