/*
 * Times the climb until the aircraft is flying 1066.8 units above its position at Init, with a
 * two-second lead-in not counted and lower being better. The result is then coloured against the
 * target.
 */
using UnityEngine;
public class ChallengerController_FastTimeTakeoff : ChallengerController
{
	private bool takeoff;
	private Vector3 startPoint;
	public override void Init(ChallengerBase _challenger)
	{
		base.greatesIsBetter = false;
		base.Init(_challenger);
		this.startPoint = this.aircraft.transform.position;
	}
	public override void Update()
	{
		if (!this.takeoff && Time.time > this.startTime + 2f)
		{
			float elapsed = Time.time - this.startTime - 2f;
			this.formatValue(elapsed, this.guiChallenger.currentValue);
			if (this.aircraft.Stato == eAereoState.VOLO && this.aircraft.transform.position.y - this.startPoint.y >= 1066.8f)
			{
				this.finalValue = elapsed;
				if (this.finalValue <= this.currentTargetValue)
				{
					this.guiChallenger.currentValue.color = Color.green;
				}
				else
				{
					this.guiChallenger.currentValue.color = Color.red;
				}
				this.takeoff = true;
			}
			else
			{
				base.Update();
			}
		}
		else if (Time.time > this.finalValue + this.startTime + 4f)
		{
			// finalValue excludes the lead-in, so a 10-second climb ending at startTime+12
			// completes after startTime+14, two seconds after takeoff.
			this.isCompleted = true;
		}
	}
}
