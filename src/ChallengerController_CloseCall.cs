using UnityEngine;
/// <summary>
/// Close-pass mode: the smallest distance to the target, counted only under 200 units, is the
/// result, and lower is better.
/// </summary>
public class ChallengerController_CloseCall : ChallengerController
{
	private bool alreadyNear;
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
		float num = 9999f;
		if (ChallengerCloseCallTarget.instance != null)
		{
			num = Vector3.Distance(ChallengerCloseCallTarget.instance.transform.position, this.aircraft.transform.position);
		}
		// Once a closer distance has been seen, the first frame that is not closer ends the
		// challenge, which scores the nearest point of the pass.
		if (num < this.best)
		{
			this.alreadyNear = true;
			this.finalValue = (this.best = num);
			this.formatValue(num, this.guiChallenger.currentValue);
		}
		else if (this.alreadyNear)
		{
			this.isCompleted = true;
		}
		base.Update();
	}
}
