/*
 * Scores the distance from the aircraft to the object target at the moment its state first becomes
 * ATERRA, lower being better. Within 500 units the live distance is shown; farther out the label
 * is blank, though a touch there still records the far distance. The challenge completes on
 * landing at the scenario airport.
 */
using UnityEngine;
public class ChallengerController_HitPoint : ChallengerController
{
	private bool alreadyTouch;
	public override void Init(ChallengerBase _challenger)
	{
		base.greatesIsBetter = false;
		base.Init(_challenger);
	}
	public override void Update()
	{
		if (!this.alreadyTouch)
		{
			// With no target the distance stays 9999, so a touch then records 9999.
			float distance = 9999f;
			if (ChallengerObjectTarget.instance != null)
			{
				distance = Vector3.Distance(ChallengerObjectTarget.instance.transform.position, this.aircraft.transform.position);
			}
			if (distance < 500f)
			{
				this.formatValue(distance, this.guiChallenger.currentValue);
				if (this.aircraft.Stato == eAereoState.ATERRA)
				{
					this.alreadyTouch = true;
					this.finalValue = distance;
					if (this.finalValue <= this.currentTargetValue)
					{
						this.guiChallenger.currentValue.color = Color.green;
					}
					else
					{
						this.guiChallenger.currentValue.color = Color.red;
					}
				}
			}
			else
			{
				if (!this.guiChallenger.currentValue.text.Equals(string.Empty))
				{
					this.guiChallenger.currentValue.text = string.Empty;
				}
				if (this.aircraft.Stato == eAereoState.ATERRA)
				{
					this.alreadyTouch = true;
					this.finalValue = distance;
					// The far distance appears only now, after the label had stayed blank.
					this.formatValue(distance, this.guiChallenger.currentValue);
					if (this.finalValue <= this.currentTargetValue)
					{
						this.guiChallenger.currentValue.color = Color.green;
					}
					else
					{
						this.guiChallenger.currentValue.color = Color.red;
					}
				}
			}
		}
		if ((this.aircraft.Stato == eAereoState.ATTERRATOBASE || this.aircraft.Stato == eAereoState.ATTERRATOHANGAR) && this.aircraft.AtterratoIn.Equals(this.challenger.scenario.airportIdent))
		{
			this.isCompleted = true;
		}
		base.Update();
	}
}
