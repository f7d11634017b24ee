/*
 * Sets this lever to UpAngle while the active aircraft's gear is up or going up, and to DownAngle
 * in every other gear state.
 */
using UnityEngine;

public class Cockpit_LandingGear : UpdateEveryBase
{
	public float UpAngle = -40f;

	public float DownAngle = 15f;

	protected override void UpdateEvery()
	{
		if (Level.ActiveLevel.ActiveAircraft.LandingGearState == eGearState.TOUP || Level.ActiveLevel.ActiveAircraft.LandingGearState == eGearState.UP)
		{
			base.transform.localEulerAngles = new Vector3(UpAngle, 0f, 0f);
		}
		else
		{
			base.transform.localEulerAngles = new Vector3(DownAngle, 0f, 0f);
		}
	}
}
