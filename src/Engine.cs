/*
 * Simulates one engine's start, power and fan spin. StartEngine runs a coroutine that moves the
 * state from Stopped to Starting, waits startDuration, then moves it from Starting to Started,
 * playing the attached sound in between. FireEngine caps the power and marks the engine Fired.
 * Each Update eases power and rpm toward their targets and then turns the fan.
 */
using System.Collections;
using UnityEngine;

public class Engine : MonoBehaviour
{
	public enum EngineState
	{
		Stopped,
		Starting,
		Started,
		Broken,
		Fired
	}

	/// <summary>
	/// Summing several engines with add and then calling Equalize with the engine count gives their
	/// mean.
	/// </summary>
	public struct EngineNoiseData
	{
		public float rpm;

		public float power;

		public void add(EngineNoiseData other)
		{
			rpm += other.rpm;
			power += other.power;
		}

		public void Equalize(int count)
		{
			rpm /= count;
			power /= count;
		}
	}

	public Transform fan;

	public Vector3 axis = Vector3.forward;

	public float maxRotation = 20f;

	public float startDuration = 4f;

	public float spoolRate = 0.25f;

	public float randomCompressionAngle;

	public EnginesManager engineManager;

	public FuelManager fuelManager;

	public int engineIndex;

	public float balanceFactor;

	public float requestPower;

	protected EngineState state;

	private float power;

	private float maxPower = 1f;

	private float rpm;

	public EngineState CurrentEngineState
	{
		get
		{
			return state;
		}
		set
		{
			// StateChanged runs only on a real change and is what stores the new state, so an
			// override must store it too.
			if (value != state)
			{
				StateChanged(state, value);
			}
		}
	}

	private void Awake()
	{
		// Picked once per engine, in radians.
		randomCompressionAngle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
	}

	private void Update()
	{
		bool running = state == EngineState.Started || state == EngineState.Fired;
		float step = spoolRate * Time.deltaTime;
		// Power moves toward the request, capped by maxPower, by at most spoolRate per second, or
		// toward 0 when not running. With 0.25, a full change from 0 to 1 takes 4 s.
		power += Mathf.Clamp((running ? Mathf.Min(requestPower, maxPower) : 0f) - power, -step, step);
		// Rpm aims at 0.3 plus 0.7 times power, so an engine starting with no power idles toward
		// 0.3.
		rpm += Mathf.Clamp((running || state == EngineState.Starting ? 0.3f + 0.7f * power : 0f) - rpm, -step, step);
		RenderRotation(rpm * maxRotation, state);
	}

	public void StartEngine()
	{
		StartCoroutine(StartSequence());
	}

	private IEnumerator StartSequence()
	{
		NotifyEngineStartBegan();
		if (state == EngineState.Stopped)
		{
			CurrentEngineState = EngineState.Starting;
		}
		yield return new WaitForSeconds(startDuration);
		// Started is set only if nothing else changed the state during the wait.
		if (state == EngineState.Starting)
		{
			CurrentEngineState = EngineState.Started;
		}
		NotifyEngineStartEnd();
	}

	public void FireEngine(float share)
	{
		maxPower = share;
		CurrentEngineState = EngineState.Fired;
	}

	public float getResultPower()
	{
		return power;
	}

	public EngineNoiseData getNoiseData()
	{
		EngineNoiseData data = new EngineNoiseData();
		data.rpm = rpm;
		data.power = power;
		return data;
	}

	protected virtual void StateChanged(EngineState _state, EngineState value)
	{
		state = value;
	}

	protected virtual void RenderRotation(float rotation, EngineState currentState)
	{
		fan.Rotate(axis * Time.deltaTime * rotation * 60);
	}

	protected virtual void NotifyEngineStartBegan()
	{
		AudioSource sound = GetComponent<AudioSource>();
		if (sound != null)
		{
			sound.Play();
		}
	}

	protected virtual void NotifyEngineStartEnd()
	{
		AudioSource sound = GetComponent<AudioSource>();
		if (sound != null)
		{
			sound.Stop();
		}
	}
}
