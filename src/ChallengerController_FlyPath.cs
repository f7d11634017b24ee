/*
 * Accumulates points that other code adds through the static instance, animating the on-screen
 * total toward the real one. On landing at the scenario airport it freezes the total as the
 * result, where higher is better, and completes two seconds later.
 */
using System;
using UnityEngine;
public class ChallengerController_FlyPath : ChallengerController
{
	protected bool landed;
	protected float landTime;
	/// <summary>
	/// Set in Init so point sources can reach the active controller; it is never cleared here.
	/// </summary>
	public static ChallengerController_FlyPath instance;
	protected float point;
	/// <summary>
	/// Displayed total, lagging behind point while the animation runs.
	/// </summary>
	protected float pointshowed;
	protected string lastIncrement = string.Empty;
	public override void Init(ChallengerBase _challenger)
	{
		ChallengerController_FlyPath.instance = this;
		base.Init(_challenger);
		this.formatValue(0f, this.guiChallenger.currentValue);
	}
	public override void Update()
	{
		// Closes a 3·deltaTime share of the gap each frame: at 60 fps, a 300-point gain first
		// shows 15.
		float shown = Mathf.Lerp(this.pointshowed, this.point, Time.deltaTime * 3f);
		// Snaps to the real total within one point so the lerp ends instead of creeping forever;
		// it also snaps whenever point is below the shown value.
		if (this.point - shown < 1f)
		{
			shown = this.point;
		}
		if (shown != this.pointshowed)
		{
			this.pointshowed = shown;
			this.formatValue(this.pointshowed, this.guiChallenger.currentValue);
			if (this.pointshowed < this.point)
			{
				// The last increment stays visible until the animation catches up.
				this.guiChallenger.addValue.text = this.lastIncrement;
			}
			else
			{
				this.guiChallenger.addValue.text = string.Empty;
			}
		}
		if (!this.landed)
		{
			if ((this.aircraft.Stato == eAereoState.ATTERRATOBASE || this.aircraft.Stato == eAereoState.ATTERRATOHANGAR) && this.aircraft.AtterratoIn.Equals(this.challenger.scenario.airportIdent))
			{
				this.landTime = Time.time;
				this.finalValue = this.point;
				if (this.finalValue >= this.currentTargetValue)
				{
					this.guiChallenger.currentValue.color = Color.green;
				}
				else
				{
					this.guiChallenger.currentValue.color = Color.red;
				}
				this.landed = true;
			}
			else
			{
				base.Update();
			}
		}
		else if (Time.time > this.landTime + 2f)
		{
			this.isCompleted = true;
		}
	}
	/// <summary>
	/// Adds points, updates the label and sets the target to the best one the new total reaches.
	/// </summary>
	public virtual void addPoint(int newPoint)
	{
		// The label is built from this gain alone, before it is added to the total.
		this.lastIncrement = "+" + this.challenger.formatValue(newPoint);
		this.point += newPoint;
		// This shows the full total at once, but the next Update sets the label back to the
		// animated value.
		this.formatValue(this.point, this.guiChallenger.currentValue);
		this.setNextTarget(this.point);
	}
}
