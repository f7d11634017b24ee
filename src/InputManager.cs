/*
 * Holds the current control inputs for the last InputManager that woke.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
	public static InputManager ActiveInputManager;

	/// <summary>
	/// One throttle for each engine index, 0 or 1.
	/// </summary>
	public float[] engineThrottles = new float[2];
	public float moveFuelValue;
	public float Inversori;
	public bool isApuOn;
	public bool isAutoPilot_SPD_On;
	public bool isAutoPilot_HDG_On;
	public bool isAutoPilot_ALT_On;
	public bool isAutoPilot_VS_On;
	public bool isDefuelingLeft;
	public bool isDefuelingRight;
	public bool isAircraftOptionAOn;
	public bool isAircraftOptionBOn;

	private void Awake()
	{
		ActiveInputManager = this;
	}

	public float GetEngineThrootlePosition(int engineIndex)
	{
		return engineThrottles[engineIndex];
	}

	public void ScreenSleepNever()
	{
		// -1 is Unity's never-sleep setting.
		Screen.sleepTimeout = -1;
	}

	public void ScreenSleepSystem()
	{
		// -2 returns screen sleep to the system setting.
		Screen.sleepTimeout = -2;
	}
}
