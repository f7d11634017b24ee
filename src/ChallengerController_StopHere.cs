/*
 * Times how long it takes to come to a stop inside the stop zone at the scenario's airport; a
 * smaller time wins, and the challenge completes a few seconds after stopping.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

public class ChallengerController_StopHere : ChallengerController
{
	bool landed = false;


	public override void Init(ChallengerBase _challenger)
	{
		greatesIsBetter = false;
		base.Init(_challenger);

	}
	public override void Update()
	{

		if (!landed)
		{

			float value = Time.time - startTime + 2;
			formatValue(value, guiChallenger.currentValue);

			// Stopping outside the zone keeps the clock running.
			if (StopZoneDetector.aircraftIsInside)
			{

				if (aircraft.Stato == eAereoState.ATTERRATOBASE ||
					aircraft.Stato == eAereoState.ATTERRATOHANGAR)
				{
					if (aircraft.AtterratoIn.Equals(challenger.scenario.airportIdent))
					{
						finalValue = value;
						if (finalValue <= currentTargetValue)
						{
							guiChallenger.currentValue.color = Color.green;
						}
						else
						{
							guiChallenger.currentValue.color = Color.red;
						}

						landed = true;
					}
					else
						base.Update();
				}
				else
					base.Update();
			}
			else
				base.Update();

		}
		else
		{
			// finalValue already includes the two-second offset, so completion comes four seconds
			// after stopping.
			if (Time.time > finalValue + startTime + 2)
				isCompleted = true;
		}
	}


}
