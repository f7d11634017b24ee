/*
 * Tracks the peak altitude, raising the target each time it is beaten. A stall stops tracking,
 * turns the value red and ends the game as failed two seconds later; otherwise the challenge
 * completes when residual time reaches zero.
 */
using UnityEngine;
public class ChallengerController_HighPoint : ChallengerController
{
	private bool stall;
	private float stallTime;
	public override void Update()
	{
		if (!this.stall && StateManager.ActiveStateManager.Altitude > this.currentValue)
		{
			// Both the running peak and the result take the new altitude.
			this.finalValue = (this.currentValue = StateManager.ActiveStateManager.Altitude);
			this.formatValue(this.finalValue, this.guiChallenger.currentValue);
			if (this.finalValue > this.currentTargetValue)
			{
				this.guiChallenger.currentValue.color = Color.green;
				this.setNextTarget(this.finalValue);
			}
		}
		if (!this.stall && this.aircraft.Stallo)
		{
			this.stall = true;
			this.stallTime = Time.time;
			this.guiChallenger.currentValue.color = Color.red;
		}
		if (this.stall && Time.time > this.stallTime + 2f)
		{
			Level.ActiveLevel.GameOver(Localization.Get("challenge_failfor_stall"));
		}
		if (this.getResidualTime() == 0)
		{
			this.isCompleted = true;
		}
		else
		{
			base.Update();
		}
	}
}
