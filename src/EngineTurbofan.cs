/*
 * Shows the turbofan's blurred fan in place of the plain one when the state changes to Started,
 * and plays a start effect's particles and sound around engine start. While not running, the plain
 * fan gets only a small rotation that pulses with the cosine of an angle derived from the rotation
 * value.
 */
using UnityEngine;

public class EngineTurbofan : Engine {

	public Transform fanBlured;

	public GameObject engineStartEffect;

	protected override void StateChanged (EngineState _state, EngineState value)
	{
		if(value == EngineState.Started)
		{
			fanBlured.gameObject.SetActive(true);
			fan.gameObject.SetActive(false);

		}
		else
		{

			fanBlured.gameObject.SetActive(false);
			fan.gameObject.SetActive(true);
		}
		base.StateChanged (_state, value);
	}

	protected override void RenderRotation (float rotation, EngineState currentState) {

		if(currentState == EngineState.Started)
			fanBlured.transform.Rotate(axis*Time.deltaTime*rotation*60);
		else
		{
			// The base only receives a small figure: rotation 100 with randomCompressionAngle 0
			// gives 0.01 + 1*|cos(100°)|, about 0.18.
			float distortionBonus = rotation*0.0001f;
			distortionBonus += (rotation*0.01f * Mathf.Abs(Mathf.Cos(Mathf.Deg2Rad*rotation + randomCompressionAngle)));
			base.RenderRotation(distortionBonus, currentState);
		}

	}

	protected override void NotifyEngineStartBegan () {
		if(engineStartEffect != null)
		{
			// Broken or fired engines get a low start pitch (0.4), running ones a high pitch
			// (2.4), and all others normal pitch; an effect without audio source keeps its particles.
			if(engineStartEffect.GetComponent<AudioSource>() != null)
			{
				if( state == EngineState.Broken ||  state == EngineState.Fired )
				{
					engineStartEffect.GetComponent<ParticleSystem>().GetComponent<AudioSource>().pitch = 0.4f;
				}
				else if( state == EngineState.Started)
				{
					engineStartEffect.GetComponent<ParticleSystem>().GetComponent<AudioSource>().pitch = 2.4f;

				}
				else
				{
					engineStartEffect.GetComponent<ParticleSystem>().GetComponent<AudioSource>().pitch = 1.0f;
				}
			}
			// Particles play whether or not the effect has an audio source.
			engineStartEffect.GetComponent<ParticleSystem>().Play();
			if(engineStartEffect.GetComponent<AudioSource>() != null)
			{
				engineStartEffect.GetComponent<AudioSource>().Play();
			}
		}
	}

	protected override void NotifyEngineStartEnd () {
		if(engineStartEffect != null)
		{
			// Stopping mirrors the Play calls of the start notification.
			engineStartEffect.GetComponent<ParticleSystem>().Stop();
			if(engineStartEffect.GetComponent<AudioSource>() != null)
			{
				engineStartEffect.GetComponent<AudioSource>().Stop();
			}
		}
	}
}
