/*
 * Rotates this lever about x to follow engine engineIndex's throttle, eased each frame, with Param
 * setting the degrees of travel per throttle unit.
 */
using UnityEngine;

public class Cockpit_Power_adv : MonoBehaviour
{
	public int engineIndex;

	public float Param = 40f;

	private float currentRP;

	private void Start()
	{
	}

	private void Update()
	{
		float engineThrootlePosition = InputManager.ActiveInputManager.GetEngineThrootlePosition(engineIndex);
		currentRP = Mathf.Lerp(currentRP, engineThrootlePosition, Time.deltaTime * 2f);
		if (base.transform.localEulerAngles.x != currentRP * -Param)
		{
			// With Param 40 and currentRP 0.5, x becomes -20 degrees.
			base.transform.localEulerAngles = new Vector3(-currentRP * Param, 0f, 0f);
		}
	}
}
