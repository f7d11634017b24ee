/*
 * Makes the ambient light flicker after Init and names the "thunder" clip with zero delay. After
 * one second it restores the ambient colour saved in Init and completes.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_Thunder : LevelStep
{

	private Color originalAmbientColor;

	public LevelStep_Thunder()
		: base(null)
	{
		audioClipName = "thunder";
		delayFromAudioClip = 0.0f;
		
	}
	public override void Init()
	{
		base.Init();
		originalAmbientColor = RenderSettings.ambientLight;
	}

	public override bool isAccomplished()
	{
		// While initTime is still float.MaxValue, the step counts as not started and nothing
		// flickers.
		if(initTime == float.MaxValue)
		{
			return false;
		}
		if(Time.time - initTime > 1.0f)
		{
			RenderSettings.ambientLight = originalAmbientColor;
			return true;
		}
		float lightFactor = UnityEngine.Random.Range(0.0f, 1.0f);
		// Each call picks a random grey: a factor of 0 gives white and a factor of 1 gives black.
		RenderSettings.ambientLight = Color.white - new Color(lightFactor, lightFactor, lightFactor);
		return false;
	}
}
