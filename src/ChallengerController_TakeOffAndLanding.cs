/*
 * Times a circuit in two phases: after a two-second delay, climbing 914.4 units above the starting
 * position marks takeoff and records a split, then a stop at the scenario's airport fixes the
 * final time.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class ChallengerController_TakeOffAndLanding : ChallengerController
{
	bool takeoff = false;
	bool landed = false;

	Vector3 startPoint;

	public override void Init(ChallengerBase _challenger)
	{
		greatesIsBetter = false;
		base.Init(_challenger);
		// The climb is measured from where the aircraft sits once base initialisation has run.
		startPoint = aircraft.transform.position;
	}

	public override void Update()
	{


		if (!takeoff && Time.time > startTime + 2)
		{
			// This phase subtracts two while the landing phase adds two, so the displayed time
			// jumps by four at takeoff.
			float value = Time.time - startTime - 2;
			formatValue(value, guiChallenger.currentValue);

			if (aircraft.Stato == eAereoState.VOLO)
			{
				if (aircraft.transform.position.y - startPoint.y >= 914.4f)
				{
					// The takeoff split goes into the GUI's separate addValue field.
					formatValue(value, guiChallenger.addValue);
					takeoff = true;
				}
				else
					base.Update();
			}
			else
				base.Update();

		}
		else
		{

			if (takeoff && !landed)
			{
				float value = Time.time - startTime + 2;
				formatValue(value, guiChallenger.currentValue);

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
			{
				// finalValue includes the two-second offset, so this fires four seconds after
				// stopping.
				if (Time.time > finalValue + startTime + 2)
					isCompleted = true;
			}



		}

	}


}
