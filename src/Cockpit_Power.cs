/*
 * Rotates this lever about x to follow the throttle position of engine engineIndex, with
 * smoothing.
 */
using UnityEngine;

public class Cockpit_Power : MonoBehaviour
{
	public int engineIndex;

	private float currentRP;

	private void Start()
	{
	}

	private void Update()
	{
		float engineThrootlePosition = InputManager.ActiveInputManager.GetEngineThrootlePosition(engineIndex);
		// currentRP closes a deltaTime*2 fraction of the gap each frame, so a throttle of 1
		// settles near -40 degrees.
		currentRP = Mathf.Lerp(currentRP, engineThrootlePosition, Time.deltaTime * 2f);
		if (base.transform.localEulerAngles.x != currentRP * -40f)
		{
			base.transform.localEulerAngles = new Vector3(-currentRP * 40f, 0f, 0f);
		}
	}
}
