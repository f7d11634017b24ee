/*
 * Tilts this object toward a rotation built from the active aircraft's vertical and horizontal
 * inputs, each scaled by its own multiplier vector.
 */
using UnityEngine;

public class Cockpit_Cloche : MonoBehaviour
{
	public Vector3 horizontalMultiplier;

	public Vector3 verticalMultipler;

	private void Update()
	{
		AircraftBase activeAircraft = Level.ActiveLevel.ActiveAircraft;
		Vector3 vector = activeAircraft.inputVertical * verticalMultipler + horizontalMultiplier * activeAircraft.inputHorizontal;
		// LerpAngle eases each axis by deltaTime*2 per frame, taking the short way across 0/360.
		base.transform.localEulerAngles = new Vector3(Mathf.LerpAngle(base.transform.localEulerAngles.x, vector.x, Time.deltaTime * 2f), Mathf.LerpAngle(base.transform.localEulerAngles.y, vector.y, Time.deltaTime * 2f), Mathf.LerpAngle(base.transform.localEulerAngles.z, vector.z, Time.deltaTime * 2f));
	}
}
