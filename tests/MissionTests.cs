/*
 * Tests for the mission step engine. The constructor builds a GUI Manager with a message box and
 * named control managers, an input manager, a state manager, an alarm manager and an RN123
 * aircraft set as the active aircraft of a Level_Replay. Each test arranges LevelSteps into
 * LevelPhases, starts them with Begin, moves time with Next or Fly, and changes inputs or aircraft
 * state. It then checks level.CurrentStep, the hint verbs on controls and side effects. A null
 * CurrentStep means every step has finished.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using AP = LevelStep_Autopilot.AutoPilot;

public class MissionTests
{
	Level_Replay level;
	Aircraft_RN123 aircraft;
	InputManager input;
	GUIMessage box;
	Manager gui;

	public MissionTests()
	{
		EngineHost.Reset();
		// Static and set by detector triggers, so it is cleared for each test.
		StopZoneDetector.aircraftIsInside = false;
		gui = Make<Manager>("Gui");
		box = gui.GUIMessage = Make<GUIMessage>("Message", gui);
		box.label = box.gameObject.AddComponent<UILabel>();
		// Steps look up controls by these names, where the prefix is a panel index. Each control
		// gets a sprite and an evidence object so that a hint can be shown.
		foreach (string name in new[] { "0_Apu", "0_Throttle", "4_Throttle", "4_Nose", "4_Pedana", "4_FuelPanel" })
		{
			SingleControlManager control = Make<SingleControlManager>(name, gui);
			control.gameObject.AddComponent<UISprite>();
			control.evidence = new GameObject("Hand");
		}
		input = Make<InputManager>("Input");
		Make<StateManager>("State");
		Make<GUI_Alarm_Manager>("Alarms").alarmSound = Make<AudioSource>("Siren");
		aircraft = Make<Aircraft_RN123>("Aircraft");
		aircraft.damageManager = aircraft.gameObject.AddComponent<DamagesManager>();
		aircraft.fuelManager = aircraft.gameObject.AddComponent<FuelManager>();
		level = Make<Level_Replay>("Level");
		level.ActiveAircraft = aircraft;
	}

	static T Make<T>(string name, Component parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go.AddComponent<T>();
	}

	static LevelPhase Phase(int id, params LevelStep[] steps)
	{
		// Adding a step to a phase gives the step that phase's id, as the first test checks
		// through levelPhaseID.
		LevelPhase phase = new LevelPhase(id);
		foreach (LevelStep step in steps)
		{
			phase.Add(step);
		}
		return phase;
	}

	void Begin(params LevelPhase[] phases)
	{
		level.Phases.AddRange(phases);
		// One step runs before StartMission. The first step's message and hint are then in place
		// as soon as Begin returns.
		EngineHost.Step();
		level.StartMission();
	}

	LevelStep Next(float seconds = 0.1f)
	{
		// Returns whatever step is current after the run. The default of 0.1 s is five 0.02 s
		// steps.
		EngineHost.Run(seconds);
		return level.CurrentStep;
	}

	/// <summary>
	/// Null when the control shows no hint.
	/// </summary>
	string Hint(string control) => gui.getControl(control).evidenceVerb;

	void Fly(float speed, float seconds)
	{
		// Each pass is one 0.02 s engine step that moves the aircraft speed × 0.02 along z. For
		// example, Fly(100, 0.5) makes 25 steps and covers 50 units.
		for (int i = 0; i < seconds / 0.02f; i++)
		{
			aircraft.transform.position += new Vector3(0f, 0f, speed * 0.02f);
			EngineHost.Step();
		}
	}

	[Fact]
	public void MissionRunsItsStepsInOrderAcrossPhasesToWin()
	{
		MenuMaster menu = Make<MenuMaster>("Menu");
		MenuView win = Make<MenuView>("Win", menu);
		win.gameObject.SetActive(false);
		LevelStep apu = new LevelStep_ApuOn(new TextMessageEntity("apu", 2f), "0_Apu", "click");
		LevelStep spd = new LevelStep_Autopilot(null, AP.SPD, true, "0_Throttle", "spd");
		LevelStep wait = new LevelStep_Wait(1f);
		Begin(Phase(0, apu, spd), Phase(1, wait, new LevelStep_Success(new TextMessageEntity("done", 2f))));
		Assert.Equal("apu", box.label.text);
		Assert.Equal("click", Hint("0_Apu"));
		Assert.Equal(new[] { 0, 1 }, new[] { spd.levelPhaseID, wait.levelPhaseID });
		// The APU step holds until isApuOn is set. Completing a step clears its control's hint and
		// shows the next one.
		Assert.Same(apu, Next(0.5f));
		input.isApuOn = true;
		Assert.Same(spd, Next());
		Assert.Null(Hint("0_Apu"));
		Assert.Equal("spd", Hint("0_Throttle"));
		input.isAutoPilot_SPD_On = true;
		Assert.Same(wait, Next());
		Assert.Null(Hint("0_Throttle"));
		// The 1 s wait is still current 0.9 s into it and finished 1.2 s in. The success step then
		// sets WIN, shows "done" and activates the Win view.
		Assert.Same(wait, Next(0.8f));
		Assert.Null(Next(0.3f));
		Assert.Equal(eGameState.WIN, Master.GameState);
		Assert.Equal("done", box.label.text);
		Assert.True(win.gameObject.activeSelf);
	}

	[Fact]
	public void SolicitMessagesRepeatAfterTheirIntervalAndNeverOverAnotherMessage()
	{
		// The solicit messages repeat every 5 s from the pool, cycling a, b, a.
		TextMessagePool pool = new TextMessagePool(5f, new TextMessageEntity("solicit_a", 1f), new TextMessageEntity("solicit_b", 1f));
		Begin(Phase(0, new LevelStep_ApuOn(new TextMessageEntity("apu", 2f), "0_Apu", "click", pool)));
		List<string> shown = new List<string>();
		string last = box.label.text;
		// 720 frames of 0.02 s cover 14.4 s, and the radio message starts at frame 550, which is
		// 11 s.
		for (int frame = 0; frame < 720; frame++)
		{
			if (frame == 550)
			{
				new TextMessageEntity("radio", 3f).Show();
			}
			EngineHost.Step();
			if (box.label.text != last && box.label.text != "")
			{
				shown.Add(Mathf.RoundToInt(Time.time) + box.label.text);
			}
			last = box.label.text;
		}
		// "apu" shows for 2 s, then solicit_a at 2 and solicit_b at 7. The solicit due at 12 falls
		// inside radio's 11–14 s, so it waits until 14.
		Assert.Equal(new[] { "2solicit_a", "7solicit_b", "11radio", "14solicit_a" }, shown);
	}

	[Theory]
	[InlineData(AP.SPD, true)]
	[InlineData(AP.SPD, false)]
	[InlineData(AP.HDG, true)]
	[InlineData(AP.HDG, false)]
	[InlineData(AP.ALT, true)]
	[InlineData(AP.ALT, false)]
	[InlineData(AP.VS, true)]
	[InlineData(AP.VS, false)]
	public void AutopilotStepWaitsForItsOwnModeToReachTheTargetState(AP mode, bool on)
	{
		// Every other mode is set to the target state and this mode to the opposite, so only this
		// mode can hold the step. Field names follow "isAutoPilot_" + mode + "_On".
		foreach (AP other in System.Enum.GetValues(typeof(AP)))
		{
			typeof(InputManager).GetField("isAutoPilot_" + other + "_On").SetValue(input, other == mode ? !on : on);
		}
		LevelStep step = new LevelStep_Autopilot(null, mode, on, "0_Throttle", "ap");
		Begin(Phase(0, step));
		Assert.Same(step, Next());
		typeof(InputManager).GetField("isAutoPilot_" + mode + "_On").SetValue(input, on);
		Assert.Null(Next());
	}

	[Fact]
	public void CockpitStepsCompleteOnlyInTheirState()
	{
		aircraft.fuelManager.leftQuantity = 1000f;
		LevelStep apu = new LevelStep_ApuOn(null), ice = new LevelStep_AntiIce_Ok(null, null, null, null), asm = new LevelStep_ASM_Ok(null);
		LevelStep asy = new LevelStep_ASY(null, "4_FuelPanel", "move"), brake = new LevelStep_UseGearBrake();
		Begin(Phase(0, apu, ice, asm, asy, brake));
		Assert.Same(apu, Next());
		input.isApuOn = true;
		Assert.Same(ice, Next());
		aircraft.AntiIceOn = true;
		Assert.Same(asm, Next());
		// AsmOn does not complete the step while the ASM damage flag is set.
		aircraft.damageManager.asm.isCurrentyDamaged = true;
		aircraft.AsmOn = true;
		Assert.Same(asm, Next());
		aircraft.damageManager.asm.isCurrentyDamaged = false;
		Assert.Same(asy, Next());
		Assert.Equal("move", Hint("4_FuelPanel"));
		aircraft.fuelManager.rightQuantity = 1200f;
		Assert.Same(brake, Next());
		aircraft.GearBrake = 1f;
		// With the gear brake on, the step completes only once Stato is ATERRA; with VOLO it
		// stays.
		aircraft.Stato = eAereoState.VOLO;
		Assert.Same(brake, Next());
		aircraft.Stato = eAereoState.ATERRA;
		Assert.Null(Next());
	}

	[Theory]
	[InlineData(0, "0_Throttle", "down")]
	[InlineData(4, "4_Throttle", "down")]
	[InlineData(3, "0_Throttle", null)]
	public void InversorStepHintsThePanelsThrottleAndNeedsHalfASecondOfReverseUnderTheSpeed(int panel, string control, string verb)
	{
		level.CurrentPanelIndex = panel;
		LevelStep step = new LevelStep_UseInversor(null, 60f);
		Begin(Phase(0, step));
		// Panels 0 and 4 hint "down" on their own throttle; panel 3 gets no hint on 0_Throttle.
		Assert.Equal(verb, Hint(control));
		input.Inversori = 1f;
		// 0.4 s of reverse is not enough.
		Assert.Same(step, Next(0.4f));
		Fly(50f, 1f);
		// The step is still current after a 1 s Fly at 50 and completes on the next 0.1 s run,
		// clearing the hint.
		Assert.Same(step, level.CurrentStep);
		Assert.Null(Next());
		Assert.Null(Hint(control));
	}

	[Fact]
	public void RN123OptionsWaitForNoseAndRampFullyOpenThenBothClosed()
	{
		LevelStep nose = new LevelStep_RN123_Options(null, LevelStep_RN123_Options.ControlType.MUSO_APERTO, "4_Nose", "open");
		LevelStep ramp = new LevelStep_RN123_Options(null, LevelStep_RN123_Options.ControlType.PEDANA_APERTA, "4_Pedana", "open");
		LevelStep closed = new LevelStep_RN123_Options(null, LevelStep_RN123_Options.ControlType.TUTTO_CHIUSO);
		Begin(Phase(0, nose, ramp, closed));
		Assert.Equal("open", Hint("4_Nose"));
		input.isAircraftOptionAOn = true;
		Assert.Same(nose, Next(1f));
		Assert.Null(Hint("4_Nose"));
		// The nose stays current at 2.9 s with option A on and completes by 3.1 s, so it needs
		// about 3 s open.
		Assert.Same(nose, Next(1.9f));
		Assert.Same(ramp, Next(0.2f));
		input.isAircraftOptionBOn = true;
		Assert.Same(closed, Next(3.1f));
		input.isAircraftOptionAOn = false;
		Assert.Same(closed, Next(3.1f));
		input.isAircraftOptionBOn = false;
		// The closed step holds while B is still on. After B goes off it needs just over 1.5 s
		// more.
		Assert.Same(closed, Next(1.5f));
		Assert.Null(Next(1.6f));
	}

	[Fact]
	public void FlightStepsCompleteOnSpeedZoneTimeAlarmAndGate()
	{
		LevelStep speed = new LevelStep_Speed(null, null, null), zone = new LevelStep_ReachZone(null, "Apron", null, null, null);
		LevelStep wait = new LevelStep_Wait(2f), moment = new LevelStep_WaitMoment(10f), airbrake = new LevelStep_WaitAirbrakeFail(null);
		LevelStep_Gate gate = new LevelStep_Gate { TargetGO = Make<Gate>("Gate2").gameObject };
		Begin(Phase(0, speed, zone, wait, moment, airbrake, gate));
		Fly(100f, 0.5f);
		Assert.Same(speed, level.CurrentStep);
		// At 100 the speed step stays; at 60 it completes.
		Fly(60f, 0.2f);
		Assert.Same(zone, level.CurrentStep);
		Collider nose = Make<Collider>("NoseTrigger");
		Make<StopZoneDetector>("Runway").SendMessage("OnTriggerEnter", nose);
		// A detector without the Apron tag does not complete the zone step.
		Assert.Same(zone, Next());
		StopZoneDetector apron = Make<StopZoneDetector>("Apron");
		apron.zoneTag = "Apron";
		apron.SendMessage("OnTriggerEnter", nose);
		Fly(5f, 0.2f);
		// Entering the Apron zone completes the step one run after the short slow roll.
		Assert.Same(zone, level.CurrentStep);
		Assert.Same(wait, Next());
		Assert.Same(wait, Next(1.8f));
		Assert.Same(moment, Next(0.3f));
		// WaitMoment waits for level time 10 rather than 10 s from its own start. This run stops
		// at 9.9 and the next one passes 10.
		Assert.Same(moment, Next(9.9f - level.LevelTime));
		Assert.Same(airbrake, Next(0.2f));
		GUI_Alarm_Manager.instance.alarms.Add(GUI_Alarm_Manager.ALR_AIRBRAKE);
		Assert.Same(gate, Next());
		Collider fuse = Make<Collider>("FuseCollider", aircraft);
		Make<Gate>("Gate1").SendMessage("OnTriggerEnter", fuse);
		// A trigger on another gate does not complete the step; only TargetGO does.
		Assert.Same(gate, Next());
		gate.TargetGO.SendMessage("OnTriggerEnter", fuse);
		Assert.Null(Next());
	}

	[Fact]
	public void EventStepsActOnTheAircraftAsTheyBegin()
	{
		GameObject engines = new GameObject("Engines");
		Engine[] pair = { Make<Engine>("Left", engines.transform), Make<Engine>("Right", engines.transform) };
		foreach (Engine engine in pair)
		{
			engine.fan = engine.transform;
		}
		aircraft.goEngineManager = engines.AddComponent<EnginesManager>();
		aircraft.transform.position = new Vector3(0f, 900f, 0f);
		aircraft.fuelManager.defuelRate = 5000f;
		Damage shared = new Damage();
		int actions = 0;
		LevelStep alt = new LevelStep_DamageEngineAtAlt(null, 500f), defuel = new LevelStep_Defuel(null, FuelManager.TankPosition.Left, 0.3f);
		Begin(Phase(0, new LevelStep_Damage(DamagesManager.DamageMask.ASM | DamagesManager.DamageMask.LeftTank),
			new LevelStep_Damage(DamagesManager.DamageMask.SpeedSensor | DamagesManager.DamageMask.AltitudeSensor, shared),
			new LevelStep_Do(() => actions++), new LevelStep_RemoveFuel(FuelManager.TankPosition.Right), alt, defuel));
		// All the instant steps before the altitude step run as the phase begins, so the altitude
		// step is current at once.
		Assert.Same(alt, Next());
		DamagesManager damages = aircraft.damageManager;
		Assert.True(damages.asm.isCurrentyDamaged && damages.leftTank.isCurrentyDamaged && !damages.rightTank.isCurrentyDamaged);
		// Both sensors get the shared Damage instance, which is itself not marked damaged.
		Assert.True(damages.speedSensor == shared && damages.altitudeSensor == shared && !shared.isCurrentyDamaged);
		Assert.Equal(1, actions);
		Assert.Equal(0f, aircraft.fuelManager.rightQuantity);
		// While the aircraft is at 900, above the 500 threshold, the left engine is stopped.
		Assert.Equal(Engine.EngineState.Stopped, pair[0].CurrentEngineState);
		aircraft.transform.position = new Vector3(0f, 400f, 0f);
		Assert.Same(defuel, Next());
		// Dropping to 400 completes the altitude step and both engines report Fired.
		Assert.All(pair, engine => Assert.Equal(Engine.EngineState.Fired, engine.CurrentEngineState));
		Assert.Equal("click_defuelLeft", Hint("4_FuelPanel"));
		input.isDefuelingLeft = true;
		Assert.Same(defuel, Next());
		Assert.Null(Hint("4_FuelPanel"));
		// With left defuelling on, the step completes within 0.7 s.
		Assert.Null(Next(0.7f));
	}

	[Fact]
	public void ThunderPlaysItsClipFlashesForASecondAndSuccessSilencesAlarmsFadesMusicAndStopsTheClock()
	{
		// A fixed seed makes the thunder's random effects repeat from run to run.
		Random.InitState(3);
		Color ambient = RenderSettings.ambientLight = new Color(0.2f, 0.3f, 0.4f);
		BackgroundMusicManager music = Make<BackgroundMusicManager>("Music");
		music.tracks = new[] { Make<AudioSource>("Menu", music), Make<AudioSource>("Win", music) };
		music.tracks[0].Play();
		GUI_Alarm_Manager.instance.alarms.Add(GUI_Alarm_Manager.ALR_AIRBRAKE);
		AudioSource radio = Make<AudioRadio>("Radio", gui).gameObject.AddComponent<AudioSource>();
		level.Gui = gui.gameObject;
		LevelStep thunder = new LevelStep_Thunder();
		Begin(Phase(0, thunder, new LevelStep_Success(null)));
		Assert.Equal(("thunder", true), (radio.clip.name, radio.isPlaying));
		Assert.Same(thunder, Next(0.5f));
		// The thunder plays its clip on the radio and changes the ambient light while the alarm
		// siren sounds.
		Assert.NotEqual(ambient, RenderSettings.ambientLight);
		Assert.True(GUI_Alarm_Manager.instance.alarmSound.isPlaying);
		Assert.Null(Next(0.6f));
		Assert.Equal(ambient, RenderSettings.ambientLight);
		// The thunder ends between 0.5 s and 1.1 s. Success then restores the light, stops the
		// level timer and the siren, and starts fading in the win track.
		Assert.False(level.timerEnabled || GUI_Alarm_Manager.instance.alarmSound.isPlaying);
		Assert.InRange(music.tracks[1].volume, 0.01f, 0.99f);
		EngineHost.Run(2f);
		// Two seconds later the menu track has stopped and the win track is at full volume.
		Assert.False(music.tracks[0].isPlaying);
		Assert.Equal(1f, music.tracks[1].volume);
	}

	[Theory]
	[InlineData(0.75f, 2950f, 5000f)]
	[InlineData(1f, 2950f, 5000f)]
	[InlineData(0.5f, 3000f, 4950f)]
	[InlineData(0f, 3100f, 4850f)]
	public void FuelSliderMovesFuelBetweenTheTanksUpToTheirCapacity(float value, float left, float right)
	{
		FuelManager fuel = aircraft.fuelManager;
		fuel.leftQuantity = 3000f;
		fuel.rightQuantity = 4950f;
		UISlider slider = Make<UISlider>("FuelSlider");
		slider.gameObject.AddComponent<GUI_FuelMove>();
		slider.value = value;
		slider.SendMessage("OnChange");
		EngineHost.Run(1f);
		Assert.Equal(left, fuel.leftQuantity, 1f);
		Assert.Equal(right, fuel.rightQuantity, 1f);
	}

	[Fact]
	public void ControlsLayOutFromTheirReferenceLayoutAtStart()
	{
		Screen.height = 1536;
		SingleControlManager_FillHorizontal bar = Make<SingleControlManager_FillHorizontal>("Bar", gui);
		UISprite sprite = bar.gameObject.AddComponent<UISprite>();
		bar.referencePosition = new Vector2(10f, -20f);
		bar.referenceSize = new Vector2(50f, 30f);
		UIPanel panel = Make<UIPanel>("Panel", gui);
		panel.gameObject.AddComponent<SingleControlManager_ClippedPanel>().panelClipSize = new Vector2(200f, 100f);
		EngineHost.Step();
		// With Screen.height 1536 the reference position doubles to (20, −40) and the height 30
		// becomes 60, while the fill bar's width becomes 1280.
		Assert.Equal(new Vector3(20f, -40f, 0f), bar.transform.localPosition);
		Assert.Equal(new[] { 1280, 60 }, new[] { sprite.width, sprite.height });
		// The 200×100 clip size becomes a clip range of 400×200 centred at the origin.
		Assert.Equal(new Vector4(0f, 0f, 400f, 200f), panel.clipRange);
	}
}
