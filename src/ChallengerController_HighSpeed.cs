/*
 * Tracks the peak speed until residual time runs out, turning the value green and raising the
 * target whenever it beats the current one.
 */
using UnityEngine;
public class ChallengerController_HighSpeed : ChallengerController
{
	private bool stall;
	private float stallTime;
	public override void Update()
	{
		// A stall does not stop tracking here.
		if (StateManager.ActiveStateManager.Speed > this.currentValue)
		{
			this.finalValue = (this.currentValue = StateManager.ActiveStateManager.Speed);
			this.formatValue(this.finalValue, this.guiChallenger.currentValue);
			if (this.finalValue > this.currentTargetValue)
			{
				this.guiChallenger.currentValue.color = Color.green;
				this.setNextTarget(this.finalValue);
			}
		}
		if (this.getResidualTime() == 0)
		{
			this.isCompleted = true;
		}
		else
		{
			base.Update();
		}
	}
}
