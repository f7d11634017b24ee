/*
 * Tracks how close the aircraft gets to the close-call target and reports the smallest distance as
 * the result, where lower is better. The challenge completes on the first frame the distance fails
 * to drop below the best, once it has dropped at least once.
 */
using UnityEngine;
public class ChallengerController_CloseCall : ChallengerController
{
	private bool alreadyNear;
	/// <summary>
	/// Starting threshold: a distance of 200 or more never registers.
	/// </summary>
	private float best = 200f;
	public override void Init(ChallengerBase _challenger)
	{
		base.greatesIsBetter = false;
		base.Init(_challenger);
		if (!this.guiChallenger.currentValue.text.Equals(string.Empty))
		{
			this.guiChallenger.currentValue.text = string.Empty;
		}
		this.guiChallenger.targetGUI.SetActive(true);
	}
	public override void Update()
	{
		// With no target, 9999 exceeds best, so this frame records nothing.
		float distance = 9999f;
		if (ChallengerCloseCallTarget.instance != null)
		{
			distance = Vector3.Distance(ChallengerCloseCallTarget.instance.transform.position, this.aircraft.transform.position);
		}
		if (distance < this.best)
		{
			this.alreadyNear = true;
			this.finalValue = (this.best = distance);
			this.formatValue(distance, this.guiChallenger.currentValue);
		}
		else if (this.alreadyNear)
		{
			this.isCompleted = true;
		}
		base.Update();
	}
}
