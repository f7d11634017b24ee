/*
 * Snaps this object's x and z tilt to the active aircraft's vertical and horizontal inputs at 10
 * degrees per input unit, with vertical negated and no smoothing.
 */
using UnityEngine;

public class Cockpit_Joystick : MonoBehaviour
{
	private void Update()
	{
		AircraftBase activeAircraft = Level.ActiveLevel.ActiveAircraft;
		if (base.transform.localEulerAngles.x != -activeAircraft.inputVertical * 10f || base.transform.localEulerAngles.z != activeAircraft.inputHorizontal * 10f)
		{
			base.transform.localEulerAngles = new Vector3(-activeAircraft.inputVertical * 10f, 0f, activeAircraft.inputHorizontal * 10f);
		}
	}
}
