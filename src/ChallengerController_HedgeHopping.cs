/*
 * Records the closest distance between the aircraft and the object target until the aircraft's
 * state first becomes ATERRA, lower being better. That touch freezes the result and colours it
 * against the target. The challenge completes once the aircraft lands at the scenario airport.
 */
using UnityEngine;
public class ChallengerController_HedgeHopping : ChallengerController
{
	private bool alreadyTouch;
	/// <summary>
	/// Distances of 500 or more are never shown or recorded, so a run that never gets closer ends
	/// with 500.
	/// </summary>
	private float best = 500f;
	public override void Init(ChallengerBase _challenger)
	{
		base.greatesIsBetter = false;
		base.Init(_challenger);
		if (!this.guiChallenger.currentValue.text.Equals(string.Empty))
		{
			this.guiChallenger.currentValue.text = string.Empty;
		}
	}
	public override void Update()
	{
		if (!this.alreadyTouch)
		{
			float distance = 9999f;
			if (ChallengerObjectTarget.instance != null)
			{
				distance = Vector3.Distance(ChallengerObjectTarget.instance.transform.position, this.aircraft.transform.position);
			}
			if (distance < this.best)
			{
				this.best = distance;
				this.formatValue(distance, this.guiChallenger.currentValue);
			}
			if (this.aircraft.Stato == eAereoState.ATERRA)
			{
				this.alreadyTouch = true;
				this.finalValue = this.best;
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
		// Checked every frame whether or not the touch has happened.
		if ((this.aircraft.Stato == eAereoState.ATTERRATOBASE || this.aircraft.Stato == eAereoState.ATTERRATOHANGAR) && this.aircraft.AtterratoIn.Equals(this.challenger.scenario.airportIdent))
		{
			this.isCompleted = true;
		}
		base.Update();
	}
}
