/*
 * Holds one Damage per part.
 */
using UnityEngine;

public class DamagesManager : MonoBehaviour
{
	/// <summary>
	/// The values are powers of two, so the parts combine into one mask.
	/// </summary>
	[System.Flags]
	public enum DamageMask
	{
		SpeedSensor = 1,
		AltitudeSensor = 2,
		ASM = 4,
		LeftTank = 8,
		RightTank = 16
	}

	public Damage speedSensor = new Damage();
	public Damage altitudeSensor = new Damage();
	public Damage asm = new Damage();
	public Damage leftTank = new Damage();
	public Damage rightTank = new Damage();
}
