/*
 * Measures the distance covered from first moving until the aircraft is flying 914.4 units above
 * its starting height, lower being better. It then colours the result against the target and
 * completes four seconds later.
 */
using UnityEngine;
public class ChallengerController_FastTakeoff : ChallengerController
{
	private float startY;
	private bool started;
	private bool takeoff;
	private float takeoffTime;
	public override void Init(ChallengerBase _challenger)
	{
		base.greatesIsBetter = false;
		base.Init(_challenger);
	}
	public override void Update()
	{
		// The run starts on the first frame speed exceeds 1, and the shared distance counter is
		// zeroed here so it counts only from this moment.
		if (!this.started && StateManager.ActiveStateManager.Speed > 1f)
		{
			this.startY = StateManager.ActiveStateManager.AircraftPosition.y;
			StateManager.ActiveStateManager.distanceFlied = 0f;
			this.started = true;
			this.finalValue = 0f;
		}
		if (this.started && !this.takeoff)
		{
			this.finalValue = StateManager.ActiveStateManager.distanceFlied;
			this.formatValue(this.finalValue, this.guiChallenger.currentValue);
		}
		// The block above runs first, so the frame that detects takeoff still includes its own
		// distance.
		if (this.started && !this.takeoff && this.aircraft.Stato == eAereoState.VOLO && StateManager.ActiveStateManager.AircraftPosition.y - this.startY >= 914.4f)
		{
			this.takeoff = true;
			this.takeoffTime = Time.time;
			if (this.finalValue <= this.currentTargetValue)
			{
				this.guiChallenger.currentValue.color = Color.green;
			}
			else
			{
				this.guiChallenger.currentValue.color = Color.red;
			}
		}
		if (this.takeoff && Time.time > this.takeoffTime + 4f)
		{
			this.isCompleted = true;
		}
		// base.Update is no longer called once takeoff is reached.
		if (!this.takeoff)
		{
			base.Update();
		}
	}
}
