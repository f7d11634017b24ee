/*
 * Completes once the level's own LevelTime reaches the given moment, regardless of when this step
 * began.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_WaitMoment : LevelStep
{

	public LevelStep_WaitMoment(float time)
	{
		targetTime = time;
	}

	private float targetTime;

	public override bool isAccomplished()
	{
		return Level.ActiveLevel.LevelTime >= targetTime;
	}
}
