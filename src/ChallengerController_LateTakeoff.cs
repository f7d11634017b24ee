/*
 * Measures the distance covered from first moving until the aircraft is flying, higher being
 * better, raising the target each time the run beats it. Turning more than 90 degrees from the
 * starting heading before takeoff ends the game as failed. After takeoff the result is coloured
 * and the challenge completes four seconds later.
 */
using UnityEngine;
public class ChallengerController_LateTakeoff : ChallengerController
{
	private float startHeading;
	private bool started;
	private bool takeoff;
	private float takeoffTime;
	public override void Update()
	{
		if (!this.started && StateManager.ActiveStateManager.Speed > 1f)
		{
			StateManager.ActiveStateManager.distanceFlied = 0f;
			// Zeroing the counter here measures distance only from the first frame speed exceeds
			// 1.
			this.startHeading = this.aircraft.transform.localEulerAngles.y + 360f;
			this.started = true;
		}
		if (this.started && !this.takeoff)
		{
			this.finalValue = StateManager.ActiveStateManager.distanceFlied;
			this.formatValue(this.finalValue, this.guiChallenger.currentValue);
			if (this.finalValue >= this.currentTargetValue)
			{
				this.guiChallenger.currentValue.color = Color.green;
				this.setNextTarget(this.finalValue);
			}
			// DeltaAngle gives the shortest signed difference, so headings 350 and 10 (710 and 370
			// after adding 360) compare as 20 degrees, not 340.
			if (Mathf.Abs(Mathf.DeltaAngle(this.startHeading, this.aircraft.transform.localEulerAngles.y + 360f)) > 90f)
			{
				Level.ActiveLevel.GameOver(Localization.Get("challenge_failfor_heading"));
			}
		}
		if (this.started && !this.takeoff && this.aircraft.Stato == eAereoState.VOLO)
		{
			this.takeoff = true;
			this.takeoffTime = Time.time;
			if (this.finalValue >= this.currentTargetValue)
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
		if (!this.takeoff)
		{
			base.Update();
		}
	}
}
