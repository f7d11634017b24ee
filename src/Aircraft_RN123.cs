/*
 * Moves the nose and the pedana between closed (0) and open (1).
 */
using UnityEngine;

public class Aircraft_RN123 : Aircraft
{
	public float openingSeconds = 3f;
	public float nose;
	public float pedana;

	private void Update()
	{
		// Full travel takes openingSeconds; with 3 s, each second moves a value by a third.
		float step = Time.deltaTime / openingSeconds;
		nose = Mathf.MoveTowards(nose, InputManager.ActiveInputManager.isAircraftOptionAOn ? 1f : 0f, step);
		pedana = Mathf.MoveTowards(pedana, InputManager.ActiveInputManager.isAircraftOptionBOn ? 1f : 0f, step);
	}

	/// <summary>
	/// MoveTowards lands exactly on its target, so the exact compare works.
	/// </summary>
	public bool NoseIsOpened()
	{
		return nose == 1f;
	}

	public bool NoseIsClosed()
	{
		return nose == 0f;
	}

	public bool PedanaIsOpened()
	{
		return pedana == 1f;
	}

	public bool PedanaIsClosed()
	{
		return pedana == 0f;
	}
}
