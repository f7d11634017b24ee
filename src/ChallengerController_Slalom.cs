/*
 * Times a slalom run from challenge start to a stop at the scenario's airport; gates report in
 * order through notifyPass on the static instance, and stopping before the last gate ends the
 * game.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

public class ChallengerController_Slalom : ChallengerController
{

	bool landed = false;


	public int nextRectIndex = 1;
	public static ChallengerController_Slalom instance;
	public bool slalomCompleted = false;



	public override void Init(ChallengerBase _challenger)
	{

		slalomCompleted = false;
		landed = false;
		nextRectIndex = 1;
		instance = this;
		greatesIsBetter = false;
		base.Init(_challenger);

	}

	public override void Update()
	{



		if (!landed)
		{

			// The shown time is offset by two seconds, e.g. 10 s after start displays 12.
			float value = Time.time - startTime + 2;
			formatValue(value, guiChallenger.currentValue);


			if (aircraft.Stato == eAereoState.ATTERRATOBASE ||
				aircraft.Stato == eAereoState.ATTERRATOHANGAR)
			{
				if (aircraft.AtterratoIn.Equals(challenger.scenario.airportIdent))
				{

					landed = true;

					if (!slalomCompleted)
					{
						finalValue = value;
						guiChallenger.currentValue.color = Color.red;

						Level.ActiveLevel.GameOver(Localization.Get("challenge_failfor_slalomnotcompleted"));
					}
					else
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
					}
				}
				else
					base.Update();
			}
			else
				base.Update();

		}
		else
		{
			// finalValue already includes the two-second offset, so this waits four seconds after
			// stopping: a stop at 30 s with startTime 0 gives finalValue 32 and completion after
			// 34.
			if (Time.time > finalValue + startTime + 2)
				isCompleted = true;
		}

	}


	public void notifyPass(int rectIndex, int totalRect)
	{


		// A gate passed out of order ends the game, yet the index below still advances.
		if (rectIndex != nextRectIndex)
		{
			Level.ActiveLevel.GameOver(Localization.Get("challenge_failfor_slalomfailed"));

		}

		// Gate indices start at 1, so the gate numbered totalRect is the last.
		if (rectIndex == totalRect)
		{
			slalomCompleted = true;
		}


		nextRectIndex++;
	}
}
