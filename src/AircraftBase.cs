/*
 * Holds the aircraft's shared state: control inputs, gear, systems, managers and flight state.
 */
using UnityEngine;

public class AircraftBase : MonoBehaviour
{
	public float inputVertical;
	public float inputHorizontal;
	public eGearState LandingGearState;
	public bool AsmOn;
	public bool AntiIceOn;
	public DamagesManager damageManager;
	public FuelManager fuelManager;
	public EnginesManager goEngineManager;
	public float GearBrake;
	public eAereoState Stato;
	public string AtterratoIn = string.Empty;
	public bool Stallo;
	public bool fuseSkidding;

	/// <summary>
	/// Altitude is the world y position.
	/// </summary>
	public float Altitude
	{
		get
		{
			return transform.position.y;
		}
	}

	/// <summary>
	/// Passes the night setting on to every LightsGroup among its children.
	/// </summary>
	public void SetNight(bool night)
	{
		foreach (LightsGroup lightsGroup in GetComponentsInChildren<LightsGroup>())
		{
			lightsGroup.SetNight(night);
		}
	}
}
