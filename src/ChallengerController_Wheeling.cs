/*
 * Measures the ground roll from touchdown until the fuselage first scrapes, using the shared
 * distance counter; going airborne again resets the run, and after the scrape the challenge
 * completes two seconds after the aircraft stops at the scenario's airport.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

public class ChallengerController_Wheeling : ChallengerController
{



	bool alreadyTouch = false;
	bool fuseSkid = false;
	bool stopped = false;
	float stoppedTime = 0;


	/// <summary>
	/// greatesIsBetter is left as the base sets it.
	/// </summary>
	public override void Init(ChallengerBase _challenger)
	{
		base.Init(_challenger);

	}
	public override void Update()
	{
		if (!alreadyTouch && aircraft.Stato == eAereoState.ATERRA)
		{
			StateManager.ActiveStateManager.distanceFlied = 0;
			alreadyTouch = true;
			fuseSkid = false;
			stopped = false;
		}

		// Lifting off after a touch clears every flag and the counter, so only an unbroken ground
		// run counts.
		if (alreadyTouch && aircraft.Stato == eAereoState.VOLO)
		{
			StateManager.ActiveStateManager.distanceFlied = 0;
			alreadyTouch = false;
			fuseSkid = false;
			stopped = false;
		}

		if (alreadyTouch && !fuseSkid)
		{
			float value = StateManager.ActiveStateManager.distanceFlied;
			formatValue(value, guiChallenger.currentValue);


			// The run ends at the first fuselage scrape; a longer run is better.
			if (aircraft.fuseSkidding)
			{
				fuseSkid = true;
				finalValue = value;
				if (finalValue >= currentTargetValue)
				{
					guiChallenger.currentValue.color = Color.green;
				}
				else
				{
					guiChallenger.currentValue.color = Color.red;
				}
			}

		}




		// The score is already fixed; this only waits for the stop at the scenario's airport.
		if (alreadyTouch && fuseSkid && !stopped)
		{
			if (aircraft.Stato == eAereoState.ATTERRATOBASE ||
				aircraft.Stato == eAereoState.ATTERRATOHANGAR)
			{
				if (aircraft.AtterratoIn.Equals(challenger.scenario.airportIdent))
				{

					stopped = true;

					stoppedTime = Time.time;
				}
			}
		}



		if (stopped && Time.time > stoppedTime + 2)
		{
			isCompleted = true;
		}

		if (!stopped)
			base.Update();

	}
}
