/*
 * Completes once more than the given number of seconds has passed since the step's initTime.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_Wait : LevelStep
{

	private float waitTime;

	public LevelStep_Wait(float wait)
	{
		this.waitTime = wait;
	}

	public override bool isAccomplished()
	{
		return Time.time - this.initTime > this.waitTime;
	}
}
