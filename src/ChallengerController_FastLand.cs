/*
 * Times the flight until the aircraft lands at the scenario's airport, with lower times better.
 * The landing freezes the time as the result, colours it against the current target, and completes
 * the challenge a few seconds later.
 */
using UnityEngine;
public class ChallengerController_FastLand : ChallengerController
{
	private bool landed;
	public override void Init(ChallengerBase _challenger)
	{
		base.greatesIsBetter = false;
		base.Init(_challenger);
	}
	public override void Update()
	{
		if (!this.landed)
		{
			// Adds two seconds to the time since startTime.
			float elapsed = Time.time - this.startTime + 2f;
			this.formatValue(elapsed, this.guiChallenger.currentValue);
			if ((this.aircraft.Stato == eAereoState.ATTERRATOBASE || this.aircraft.Stato == eAereoState.ATTERRATOHANGAR) && this.aircraft.AtterratoIn.Equals(this.challenger.scenario.airportIdent))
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
				this.landed = true;
			}
			else
			{
				base.Update();
			}
		}
		else if (Time.time > this.finalValue + this.startTime + 2f)
		{
			// finalValue already holds the two extra seconds, so this fires four seconds after
			// landing: a landing at startTime+10 gives 12, and completion comes after
			// startTime+14.
			this.isCompleted = true;
		}
	}
}
