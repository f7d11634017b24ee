/*
 * Scores distance flown until time runs out: the shared counter is zeroed on the first frame, and
 * beating the target raises it.
 */
using UnityEngine;

public class ChallengerController_Planing : ChallengerController
{

	private bool started;

	public override void Update()
	{
		if (!started)
		{
			StateManager.ActiveStateManager.distanceFlied = 0;
			started = true;
			finalValue = 0;

		}


		if (started)
		{
			finalValue = StateManager.ActiveStateManager.distanceFlied;
			formatValue(finalValue, guiChallenger.currentValue);
			if (finalValue > currentTargetValue)
			{
				guiChallenger.currentValue.color = Color.green;
				setNextTarget(finalValue);
			}



		}

		// Base update runs only while time remains.
		if (getResidualTime() == 0)
			isCompleted = true;
		else
			base.Update();



	}
}
