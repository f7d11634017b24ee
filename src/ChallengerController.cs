/*
 * Base judge of a running challenge. Init binds it to the active level's aircraft and HUD, starts
 * its clock and sets the first medal target.
 */
using System;
using UnityEngine;

public class ChallengerController
{
	protected AircraftBase aircraft;
	protected ChallengerBase challenger;
	protected GUIChallenger guiChallenger;
	protected float startTime;
	protected float currentTargetValue;
	protected float currentValue;
	protected float finalValue;
	protected bool greatesIsBetter = true;
	public bool isCompleted;

	public virtual void Init(ChallengerBase _challenger)
	{
		challenger = _challenger;
		aircraft = Level.ActiveLevel.ActiveAircraft;
		guiChallenger = Level.ActiveLevel.Gui.GetComponentInChildren<GUIChallenger>();
		startTime = Time.time;
		guiChallenger.currentValue.text = string.Empty;
		guiChallenger.addValue.text = string.Empty;
		setNextTarget(greatesIsBetter ? float.MinValue : float.MaxValue);
	}

	/// <summary>
	/// The targets are sorted from easiest to hardest and the last one reached is kept. With 75, 90
	/// and 120 and greater-is-better, 95 gives 90 and float.MinValue gives 75. When smaller is
	/// better the order is reversed, so 85 gives 90 and float.MaxValue gives 120.
	/// </summary>
	protected void setNextTarget(float value)
	{
		float[] targets = { challenger.targets.bronze, challenger.targets.silver, challenger.targets.gold };
		Array.Sort(targets);
		if (!greatesIsBetter)
		{
			Array.Reverse(targets);
		}
		currentTargetValue = targets[0];
		foreach (float target in targets)
		{
			if (greatesIsBetter ? value >= target : value <= target)
			{
				currentTargetValue = target;
			}
		}
	}

	protected void formatValue(float value, UILabel label)
	{
		label.text = challenger.formatValue(value);
	}

	protected int getResidualTime()
	{
		// For example, a duration of 300 with 299.2 s elapsed gives 1; past 300 s the result is
		// held at 0.
		return Math.Max(0, (int)Math.Ceiling(challenger.duration - (Time.time - startTime)));
	}

	public virtual void Update()
	{
		if (getResidualTime() == 0)
		{
			Level.ActiveLevel.GameOver(Localization.Get("challenge_failfor_time"));
		}
	}
}
