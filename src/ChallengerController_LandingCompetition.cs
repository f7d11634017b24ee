/*
 * Scores a landing competition in four parts, each worth up to 10000 points. At the first touch it
 * scores distance from the object target and sink rate; on landing at the scenario airport it
 * scores elapsed time and the distance since touch. It reuses the FlyPath total and its animation,
 * shows each breakdown in the addValue label, freezes the total as the result on landing and
 * completes three seconds later. Points added through addPoint count a third.
 */
using UnityEngine;
public class ChallengerController_LandingCompetition : ChallengerController_FlyPath
{
	private bool alreadyTouch;
	public int pointForVerticalSpeed;
	public int pointForHitPoint;
	public int pointForFastLand;
	public int pointForShorterLand;
	public override void Init(ChallengerBase _challenger)
	{
		base.Init(_challenger);
	}
	/// <summary>
	/// Maps a value linearly from 0, worth 10000 points, to max, worth 0, then clamps. With max
	/// 100, a distance of 25 gives 10000−2500 = 7500, and anything at or beyond max gives 0. A
	/// negative value, such as a climbing vertical speed, clamps to 10000.
	/// </summary>
	private int calculatePoint(float value, float max)
	{
		return (int)Mathf.Clamp(10000f - value / max * 10000f, 0f, 10000f);
	}
	public override void Update()
	{
		float shown = Mathf.Lerp(this.pointshowed, this.point, Time.deltaTime * 3f);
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
				this.guiChallenger.addValue.text = this.lastIncrement;
			}
			else
			{
				this.guiChallenger.addValue.text = string.Empty;
			}
		}
		if (!this.alreadyTouch)
		{
			float distance = 9999f;
			if (ChallengerObjectTarget.instance != null)
			{
				distance = Vector3.Distance(ChallengerObjectTarget.instance.transform.position, this.aircraft.transform.position);
			}
			if (distance < 500f)
			{
				// The live readout only replaces the label once the animation has caught up, so an
				// increment still being counted stays visible.
				if (shown == this.point)
				{
					this.guiChallenger.addValue.text = ChallengerBase.formatValue(distance, ChallengerBase.ChallengerType.HitPoint) + "\n" + ChallengerBase.formatValue(-StateManager.ActiveStateManager.VerticalSpeed, ChallengerBase.ChallengerType.SoftLand);
				}
				if (this.aircraft.Stato == eAereoState.ATERRA)
				{
					// Resets the shared distance counter at touch; the landing score later reads
					// it against a 3000 maximum.
					StateManager.ActiveStateManager.distanceFlied = 0f;
					float sinkRate = -StateManager.ActiveStateManager.VerticalSpeed;
					// Hit points fall to zero at 100 units and sink-rate points at 20: a distance
					// of 40 gives 6000 and a sink rate of 5 gives 7500.
					this.pointForHitPoint = this.calculatePoint(distance, 100f);
					this.pointForVerticalSpeed = this.calculatePoint(sinkRate, 20f);
					this.alreadyTouch = true;
					// lastIncrement gets the same breakdown, so the animation keeps showing it
					// while the total climbs.
					this.guiChallenger.addValue.text = (this.lastIncrement = ChallengerBase.formatValue(distance, ChallengerBase.ChallengerType.HitPoint) + "\n(" + ChallengerBase.formatValue(this.pointForHitPoint, ChallengerBase.ChallengerType.FlyPath) + ")\n" + ChallengerBase.formatValue(-StateManager.ActiveStateManager.VerticalSpeed, ChallengerBase.ChallengerType.SoftLand) + "\n(" + ChallengerBase.formatValue(this.pointForVerticalSpeed, ChallengerBase.ChallengerType.FlyPath) + ") ");
					this.point += this.pointForHitPoint + this.pointForVerticalSpeed;
				}
			}
			else if (this.aircraft.Stato == eAereoState.ATERRA)
			{
				StateManager.ActiveStateManager.distanceFlied = 0f;
				float sinkRate = -StateManager.ActiveStateManager.VerticalSpeed;
				// A touch 500 or more from the target, or with no target, still earns sink-rate
				// points but no hit points.
				this.pointForHitPoint = 0;
				this.pointForVerticalSpeed = this.calculatePoint(sinkRate, 20f);
				this.alreadyTouch = true;
				this.guiChallenger.addValue.text = (this.lastIncrement = ChallengerBase.formatValue(distance, ChallengerBase.ChallengerType.HitPoint) + "\n(" + ChallengerBase.formatValue(this.pointForHitPoint, ChallengerBase.ChallengerType.FlyPath) + ")\n" + ChallengerBase.formatValue(-StateManager.ActiveStateManager.VerticalSpeed, ChallengerBase.ChallengerType.SoftLand) + "\n(" + ChallengerBase.formatValue(this.pointForVerticalSpeed, ChallengerBase.ChallengerType.FlyPath) + ") ");
				this.point += this.pointForHitPoint + this.pointForVerticalSpeed;
			}
		}
		if (!this.landed)
		{
			if ((this.aircraft.Stato == eAereoState.ATTERRATOBASE || this.aircraft.Stato == eAereoState.ATTERRATOHANGAR) && this.aircraft.AtterratoIn.Equals(this.challenger.scenario.airportIdent))
			{
				// Includes the same two-second offset as the fast-landing timer. A landing 62 s
				// after start counts as 64, giving (int)(10000−3555.6) = 6444; a distance of 1500
				// gives 5000.
				float elapsed = Time.time - this.startTime + 2f;
				float distanceFlied = StateManager.ActiveStateManager.distanceFlied;
				Debug.Log("Time:" + elapsed + " distance:" + distanceFlied);
				this.pointForShorterLand = this.calculatePoint(distanceFlied, 3000f);
				this.pointForFastLand = this.calculatePoint(elapsed, 180f);
				this.guiChallenger.addValue.text = (this.lastIncrement = ChallengerBase.formatValue(elapsed, ChallengerBase.ChallengerType.FastLand) + "\n(" + ChallengerBase.formatValue(this.pointForFastLand, ChallengerBase.ChallengerType.FlyPath) + ")\n" + ChallengerBase.formatValue(distanceFlied, ChallengerBase.ChallengerType.ShorterLand) + "\n(" + ChallengerBase.formatValue(this.pointForShorterLand, ChallengerBase.ChallengerType.FlyPath) + ") ");
				this.point += this.pointForFastLand + this.pointForShorterLand;
				this.landTime = Time.time;
				// The result holds all four parts plus any addPoint total, taken while the shown
				// total may still be animating.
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
				// Between touch and landing, the label tracks live time and distance instead of
				// the animated increment.
				if (this.alreadyTouch)
				{
					float elapsed = Time.time - this.startTime + 2f;
					float distanceFlied = StateManager.ActiveStateManager.distanceFlied;
					this.guiChallenger.addValue.text = ChallengerBase.formatValue(elapsed, ChallengerBase.ChallengerType.FastLand) + "\n" + ChallengerBase.formatValue(distanceFlied, ChallengerBase.ChallengerType.ShorterLand);
				}
				base.Update();
			}
		}
		else if (Time.time > this.landTime + 3f)
		{
			// Three seconds after landing.
			this.isCompleted = true;
		}
	}
	public override void addPoint(int newPoint)
	{
		// Integer division, so 100 added here becomes 33.
		base.addPoint(newPoint / 3);
	}
}
