/*
 * Records the aircraft's position and rotation on every playing frame and can play them back.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level_Replay : Level
{
	public List<ObjectFrame> Frames = new List<ObjectFrame>();
	public int replayIndex;
	public bool replayPlaying;

	public int ReplayFrameCount
	{
		get
		{
			return Frames.Count;
		}
	}

	protected override void Update()
	{
		// During playback, each Update shows the next frame and playback stops on the last frame;
		// recording and step checks are skipped.
		if (replayPlaying)
		{
			replayIndex++;
			replayPlaying = replayIndex < Frames.Count - 1;
			ShowFrame(replayIndex);
			return;
		}
		if (IsPlaying())
		{
			Frames.Add(new ObjectFrame { position = ActiveAircraft.transform.position, rotation = ActiveAircraft.transform.rotation });
		}
		base.Update();
	}

	private void ShowFrame(int index)
	{
		if (Frames.Count > 0)
		{
			ActiveAircraft.transform.position = Frames[index].position;
			ActiveAircraft.transform.rotation = Frames[index].rotation;
		}
	}

	public override void InitReplay(int part)
	{
		replayPlaying = false;
		// The replay starts at a fifth of the recording per part, so part 2 of 1000 frames starts
		// at frame 400.
		replayIndex = Frames.Count * part / 5;
		ShowFrame(replayIndex);
		if (RW_WeatherSet.instance != null)
		{
			RW_WeatherSet.instance.InitReplay();
		}
	}

	public override void StartReplay()
	{
		replayPlaying = replayIndex < Frames.Count - 1;
	}

	public override void PlayPauseReplay()
	{
		if (replayPlaying)
		{
			replayPlaying = false;
		}
		else
		{
			StartReplay();
		}
	}

	public override void StopReplay()
	{
		replayPlaying = false;
		// Stopping jumps to the last recorded frame.
		replayIndex = Frames.Count - 1;
		ShowFrame(replayIndex);
	}

	public override void NextReplayCamera()
	{
		Cameras[currentCamera].enabled = false;
		// Cameras are cycled in order, wrapping back to the first.
		currentCamera = (currentCamera + 1) % Cameras.Length;
		Cameras[currentCamera].enabled = true;
	}
}
