/*
 * Scores the shortest rollout after first ground contact: the shared distance counter is zeroed at
 * touchdown, read each frame, and frozen when the aircraft stops at the scenario's airport; the
 * challenge completes two seconds later.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

public class ChallengerController_ShoterLand : ChallengerController
{

	bool alreadyTouch = false;
	bool stopped = false;
	float stoppedTime = 0;


	public override void Init(ChallengerBase _challenger)
	{
		// A smaller distance wins here.
		greatesIsBetter = false;

		base.Init(_challenger);

	}
	public override void Update()
	{
		if (!alreadyTouch && aircraft.Stato == eAereoState.ATERRA)
		{
			StateManager.ActiveStateManager.distanceFlied = 0;
			alreadyTouch = true;
		}

		if (alreadyTouch && !stopped)
		{
			float value = StateManager.ActiveStateManager.distanceFlied;
			formatValue(value, guiChallenger.currentValue);

			if (aircraft.Stato == eAereoState.ATTERRATOBASE ||
				aircraft.Stato == eAereoState.ATTERRATOHANGAR)
			{
				if (aircraft.AtterratoIn.Equals(challenger.scenario.airportIdent))
				{

					stopped = true;
					finalValue = value;
					// Matching the target exactly still counts as success.
					if (finalValue <= currentTargetValue)
					{
						guiChallenger.currentValue.color = Color.green;
					}
					else
					{
						guiChallenger.currentValue.color = Color.red;
					}

					stoppedTime = Time.time;
				}
			}
		}


		if (stopped && Time.time > stoppedTime + 2)
		{
			isCompleted = true;
		}

		// Base update stops once the result is frozen.
		if (!stopped)
			base.Update();

	}
}
