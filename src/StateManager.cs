/*
 * Tracks the active aircraft each frame and derives speed, vertical speed and horizontal distance
 * flown from its movement. It registers itself as ActiveStateManager on Awake.
 */
using UnityEngine;

public class StateManager : MonoBehaviour
{
	public static StateManager ActiveStateManager;
	public Vector3 AircraftPosition;
	public float Altitude;
	public float Speed;
	public float VerticalSpeed;
	public float distanceFlied;
	public bool missionTargetSelected = true;
	private bool tracking;

	private void Awake()
	{
		ActiveStateManager = this;
	}

	private void Update()
	{
		// A frame with zero deltaTime is skipped, because the speed calculations below divide by
		// it.
		if (Level.ActiveLevel == null || Level.ActiveLevel.ActiveAircraft == null || Time.deltaTime <= 0f)
		{
			return;
		}
		Vector3 position = Level.ActiveLevel.ActiveAircraft.transform.position;
		// tracking is false on the first measured frame, so no speed is taken from the default
		// zero AircraftPosition.
		if (tracking)
		{
			Vector3 move = position - AircraftPosition;
			Speed = move.magnitude / Time.deltaTime * 1.943844f;
			VerticalSpeed = move.y / Time.deltaTime;
			distanceFlied += Mathf.Sqrt(move.x * move.x + move.z * move.z);
		}
		tracking = true;
		AircraftPosition = position;
		Altitude = position.y;
	}

	public void SwitchMissionCustom()
	{
		missionTargetSelected = !missionTargetSelected;
	}
}
