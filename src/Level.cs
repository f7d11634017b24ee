/*
 * Runs a mission as an ordered list of steps grouped in phases, and holds the active aircraft,
 * GUI, cameras and wind. StartMission sets the game to PLAYING and begins the first step. Update
 * checks the current step each playing frame and moves to the next once it is accomplished. The
 * mission ends as a win when the steps run out, or through GameOver.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class Level : MonoBehaviour
{
	public static Level ActiveLevel;
	public AircraftBase ActiveAircraft;
	public GameObject Gui;
	public Camera[] Cameras;
	public int currentCamera;
	public int CurrentPanelIndex;
	public float WindForce;
	public float WindWorldDirection;
	public bool Started;
	public bool timerEnabled;
	public float LevelTime;
	public List<LevelPhase> Phases = new List<LevelPhase>();
	public LevelStep CurrentStep;
	public string GameOverReason;
	private int stepIndex;

	private void Awake()
	{
		ActiveLevel = this;
	}

	public Camera getActiveCamera()
	{
		return Cameras[currentCamera];
	}

	public void UpdateWindSetting(float force, float direction)
	{
		WindForce = force;
		WindWorldDirection = direction;
	}

	public void StartMission()
	{
		Started = true;
		Master.GameState = eGameState.PLAYING;
		Master.Paused = false;
		timerEnabled = true;
		// With no scripted phases and a challenge in the PlayBox, the mission becomes one phase: a
		// challenge step, then a success step.
		if (Phases.Count == 0 && Master.currentPlayBox != null && Master.currentPlayBox.challenger != null)
		{
			ChallengerController controller = Master.currentPlayBox.challenger.createController();
			controller.Init(Master.currentPlayBox.challenger);
			LevelPhase phase = new LevelPhase(0);
			phase.Add(new LevelStep_Challenger(controller));
			phase.Add(new LevelStep_Success(null));
			Phases.Add(phase);
		}
		// Starting from -1 lets NextStep move to step 0.
		stepIndex = -1;
		NextStep();
	}

	protected bool IsPlaying()
	{
		return Started && Master.GameState == eGameState.PLAYING && !Master.Paused;
	}

	/// <summary>
	/// Returns early when not playing, so paused, won or lost levels never touch CurrentStep, which
	/// is null after a win.
	/// </summary>
	protected virtual void Update()
	{
		if (!IsPlaying())
		{
			return;
		}
		if (timerEnabled)
		{
			LevelTime += Time.deltaTime;
		}
		if (CurrentStep.solicitMessagesPool != null)
		{
			CurrentStep.solicitMessagesPool.ShowIfCan();
		}
		if (CurrentStep.isAccomplished())
		{
			CurrentStep.End();
			NextStep();
		}
	}

	/// <summary>
	/// stepIndex counts steps across all phases. With phases of 2 and 3 steps, index 3 skips the
	/// first phase and begins step 1 of the second. Past the last step, the game is won and the Win
	/// view is loaded.
	/// </summary>
	private void NextStep()
	{
		stepIndex++;
		int index = stepIndex;
		foreach (LevelPhase phase in Phases)
		{
			if (index < phase.Count)
			{
				BeginStep(phase[index]);
				return;
			}
			index -= phase.Count;
		}
		CurrentStep = null;
		Master.GameState = eGameState.WIN;
		if (MenuMaster.instance != null)
		{
			MenuMaster.instance.LoadView("Win");
		}
	}

	private void BeginStep(LevelStep step)
	{
		CurrentStep = step;
		if (step.message != null)
		{
			step.message.Show();
		}
		step.initTime = Time.time;
		if (step.audioClipName != null)
		{
			// A step with audio is counted as starting only after its clip delay.
			step.initTime += step.delayFromAudioClip;
			AudioSource radio = Gui.GetComponentInChildren<AudioRadio>().GetComponent<AudioSource>();
			radio.clip = Resources.Load<AudioClip>(step.audioClipName);
			radio.Play();
		}
		step.Init();
	}

	public void GameOver(string reason)
	{
		// The timer stops, and the reason is kept for the End view.
		Master.GameState = eGameState.GAMEOVER;
		timerEnabled = false;
		GameOverReason = reason;
		if (MenuMaster.instance != null)
		{
			MenuMaster.instance.LoadView("End");
		}
	}

	public void SetResumed()
	{
		Master.Paused = false;
	}

	public abstract void InitReplay(int part);

	public abstract void StartReplay();

	public abstract void PlayPauseReplay();

	public abstract void StopReplay();

	public abstract void NextReplayCamera();
}
