/*
 * Empties one fuel tank of the active aircraft as soon as the step starts, and shows no message.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_RemoveFuel : LevelStep
{

	public LevelStep_RemoveFuel(FuelManager.TankPosition _tankPosition)
		: base(null)
	{
		tank = _tankPosition;
	}

	private FuelManager.TankPosition tank;

	public override void Init()
	{
		base.Init();
		// Only Left and Right are handled; any other TankPosition leaves both quantities
		// unchanged.
		if (tank == FuelManager.TankPosition.Left)
		{
			Level.ActiveLevel.ActiveAircraft.fuelManager.leftQuantity = 0.0f;
		}
		if (tank == FuelManager.TankPosition.Right)
		{
			Level.ActiveLevel.ActiveAircraft.fuelManager.rightQuantity = 0.0f;
		}
	}

}
