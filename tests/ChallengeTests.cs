/*
 * Plays whole challenge missions with a scripted aircraft and checks the score text, its colour
 * and how the game ends. Start builds the scene a mission needs, puts a ChallengerBase with its
 * targets into Master.currentPlayBox, runs one frame, then calls StartMission. Fly moves the
 * aircraft in straight steps, Stop marks it landed and runs time, and Pass fires a slalom gate.
 * Result and Fail then read the HUD label, Master.GameState and the menu's current view.
 */
using UnityEngine;
using Xunit;
using ChallengerType = ChallengerBase.ChallengerType;

public class ChallengeTests
{
	Aircraft aircraft;
	GUIChallenger hud;
	Level_Replay level;
	MenuMaster menu;

	/// <summary>
	/// aircraftIsInside is static, and StopHere depends on it through a zone trigger, so it is
	/// cleared for every new test instance.
	/// </summary>
	public ChallengeTests()
	{
		EngineHost.Reset();
		StopZoneDetector.aircraftIsInside = false;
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

	static void Target<T>(float z) where T : Component
	{
		Make<T>("Target").transform.position = new Vector3(0f, 0f, z);
	}

	void Start(ChallengerType type, float gold, float silver, float bronze, float duration = 300f)
	{
		aircraft = Make<Aircraft>("Aircraft");
		Make<StateManager>("State");
		Make<GUI_Alarm_Manager>("Alarms").alarmSound = Make<AudioSource>("Siren");
		menu = Make<MenuMaster>("Menu");
		Make<MenuView>("Win", menu).gameObject.SetActive(false);
		Make<MenuView>("End", menu).gameObject.SetActive(false);
		hud = Make<GUIChallenger>("Hud");
		hud.currentValue = Make<UILabel>("Value", hud);
		hud.addValue = Make<UILabel>("Add", hud);
		hud.targetGUI = new GameObject("TargetGUI");
		hud.targetGUI.SetActive(false);
		level = Make<Level_Replay>("Level");
		level.ActiveAircraft = aircraft;
		level.Gui = hud.gameObject;
		ChallengerBase challenger = new ChallengerBase { challengerType = type, targets = new ChallengerTargets(gold, silver, bronze), duration = duration };
		// The scenario airport is VRMM, which is also Stop's default, so Stop lands at the
		// mission's airport unless another code is passed.
		challenger.scenario = new ChallengerScenario("VRMM", false, false, 0f, 0f, 0f, 0f);
		Master.currentPlayBox = new PlayBox { challenger = challenger };
		EngineHost.Step();
		level.StartMission();
	}

	/// <summary>
	/// Frame i puts the aircraft at from + (target − from) × i / frames. The last frame therefore
	/// lands exactly on the target, each step covers distance / frames, and frames = 1 jumps there
	/// at once. Stato is set once for all frames.
	/// </summary>
	void Fly(float x, float y, float z, int frames, eAereoState state = eAereoState.VOLO)
	{
		Vector3 from = aircraft.transform.position;
		aircraft.Stato = state;
		for (int i = 1; i <= frames; i++)
		{
			aircraft.transform.position = from + (new Vector3(x, y, z) - from) * ((float)i / frames);
			EngineHost.Step();
		}
	}

	void Stop(float seconds, string airport = "VRMM")
	{
		aircraft.AtterratoIn = airport;
		aircraft.Stato = eAereoState.ATTERRATOBASE;
		EngineHost.Run(seconds);
	}

	void Pass(int gate)
	{
		// Each call makes a fresh gate numbered gate of 3, with a Renderer. It then sends
		// OnTriggerEnter with a collider named NoseTrigger.
		SlalomPathCollider slalomGate = Make<SlalomPathCollider>("Gate");
		slalomGate.gameObject.AddComponent<Renderer>();
		slalomGate.index = gate;
		slalomGate.total = 3;
		slalomGate.SendMessage("OnTriggerEnter", Make<Collider>("NoseTrigger"));
	}

	void Result(string text, Color color, eGameState state = eGameState.WIN)
	{
		Assert.Equal(text, hud.currentValue.text);
		Assert.Equal(color, hud.currentValue.color);
		Assert.Equal(state, Master.GameState);
		Assert.Equal(state == eGameState.WIN ? "Win" : "End", menu.currentView.name);
	}

	/// <summary>
	/// The expected text is taken from the HUD itself, so only the reason, the colour, GAMEOVER and
	/// the End view are really checked.
	/// </summary>
	void Fail(string reason, Color color)
	{
		Assert.Equal(Localization.Get(reason), level.GameOverReason);
		Result(hud.currentValue.text, color, eGameState.GAMEOVER);
	}

	[Fact]
	public void CloseCallScoresTheNearestPassUnder200m()
	{
		Target<ChallengerCloseCallTarget>(3000f);
		Start(ChallengerType.CloseCall, 10f, 20f, 30f);
		// One step first moves the aircraft 50 m sideways. It then passes the target at z = 3000
		// at 50 m, worse than bronze 30, so the text stays white.
		Fly(50f, 0f, 0f, 1);
		Fly(50f, 0f, 6000f, 100);
		Result("50 m", Color.white);
		Assert.True(hud.targetGUI.activeSelf);
	}

	[Fact]
	public void HedgeHoppingKeepsTheNearestPassUntilTouchdown()
	{
		Target<ChallengerObjectTarget>(3000f);
		Start(ChallengerType.HedgeHopping, 10f, 30f, 50f);
		// The aircraft crosses the target 20 m above it and holds that height beyond it; 20 m
		// beats silver 30.
		Fly(0f, 20f, 3000f, 100);
		Fly(0f, 20f, 3500f, 25);
		Fly(0f, 0f, 3600f, 1, eAereoState.ATERRA);
		Stop(1f);
		Result("20 m", Color.green);
	}

	[Fact]
	public void HitPointScoresTheTouchdownDistance()
	{
		Target<ChallengerObjectTarget>(3000f);
		Start(ChallengerType.HitPoint, 10f, 20f, 50f);
		// Touchdown at z = 2970 is 30 m short of the target at 3000, which meets bronze 50.
		Fly(0f, 5f, 2970f, 100);
		Fly(0f, 0f, 2970f, 1, eAereoState.ATERRA);
		Stop(1f);
		Result("30 m", Color.green);
	}

	[Fact]
	public void FastLandTimesTheFlightToTheScenarioAirport()
	{
		Start(ChallengerType.FastLand, 60f, 90f, 120f);
		Fly(0f, 0f, 3000f, 500);
		Stop(5f);
		Result("0:12.02", Color.green);
	}

	[Fact]
	public void FastTakeoffMeasuresTheRunUntil914mOfClimb()
	{
		Start(ChallengerType.FastTakeoff, 1500f, 2000f, 2500f);
		// Both take-off runs move 20 m per step. The expected 1980 m here and 2500 m in
		// LateTakeoff are each 20 m short of the final x.
		Fly(1000f, 0f, 0f, 50, eAereoState.ATERRA);
		Fly(2000f, 914.4f, 0f, 50);
		EngineHost.Run(5f);
		Result("1980 m", Color.green);
	}

	[Fact]
	public void FastTimeTakeoffTimesTheClimbTo1067m()
	{
		Start(ChallengerType.FastTimeTakeoff, 10f, 15f, 20f);
		Fly(0f, 1066.8f, 5000f, 600);
		EngineHost.Run(3f);
		Result("0:10.00", Color.green);
	}

	[Fact]
	public void TakeOffAndLandingTimesTheClimbAndTheWholeFlight()
	{
		Start(ChallengerType.TakeOffAndLanding, 30f, 40f, 60f);
		Fly(0f, 914.4f, 5000f, 500);
		Assert.Equal("0:08.00", hud.addValue.text);
		Fly(0f, 0f, 10000f, 500);
		Stop(5f);
		Result("0:22.02", Color.green);
	}

	[Fact]
	public void LateTakeoffMeasuresTheGroundRunAndASilverRunEndsGreen()
	{
		Start(ChallengerType.LateTakeoff, 3000f, 2000f, 1000f);
		Fly(2520f, 0f, 0f, 126, eAereoState.ATERRA);
		Fly(2520f, 50f, 0f, 1);
		EngineHost.Run(5f);
		Result("2500 m", Color.green);
	}

	[Fact]
	public void PlaningCountsTheDistanceUntilTimeIsUp()
	{
		Start(ChallengerType.Planing, 3000f, 2000f, 1000f, 10.01f);
		// With a 10.01 s limit, 2000 m of 4 m steps is 500 steps, which fits 0.02 s per Step.
		Fly(0f, 0f, 2080f, 520);
		Result("2000 m", Color.green);
	}

	[Fact]
	public void HighSpeedKeepsTheTopSpeedUntilTimeIsUp()
	{
		Start(ChallengerType.HighSpeed, 300f, 200f, 100f, 5.01f);
		// Each step covers 2.5 m; at 0.02 s per step that is 125 m/s, about 243 kt.
		Fly(0f, 0f, 750f, 300);
		Result("243 kt", Color.green);
	}

	[Fact]
	public void HighPointKeepsTheTopAltitudeUntilTimeIsUp()
	{
		Start(ChallengerType.HighPoint, 2500f, 2000f, 1000f, 5.01f);
		Fly(0f, 3000f, 5000f, 200);
		// The 3000 m peak is kept while the aircraft sinks to 2900 before time runs out.
		Fly(0f, 2900f, 6000f, 100);
		Result("3000 m", Color.green);
	}

	[Fact]
	public void ShoterLandMeasuresTheRollFromTouchdown()
	{
		Start(ChallengerType.ShorterLand, 300f, 500f, 800f);
		Fly(0f, 0f, 2000f, 100);
		Fly(0f, 0f, 2000f, 1, eAereoState.ATERRA);
		// The roll from the 2000 m touchdown to 2600 is 600 m, which falls between silver 500 and
		// bronze 800 in this smaller-is-better challenge.
		Fly(0f, 0f, 2600f, 60, eAereoState.ATERRA);
		Stop(3f);
		Result("600 m", Color.green);
	}

	[Fact]
	public void StopHereTimesAStopInsideTheZone()
	{
		Start(ChallengerType.StopHere, 20f, 30f, 40f);
		Fly(0f, 0f, 1000f, 500);
		// Firing the zone trigger is the only difference from the StopHere case that runs out of
		// time further down.
		Make<StopZoneDetector>("Zone").SendMessage("OnTriggerEnter", Make<Collider>("NoseTrigger"));
		Stop(5f);
		Result("0:12.02", Color.green);
	}

	[Fact]
	public void WheelingMeasuresTheLastGroundRunUntilTheFuselageScrapes()
	{
		Start(ChallengerType.Wheeling, 300f, 200f, 100f);
		Fly(0f, 0f, 1000f, 1, eAereoState.ATERRA);
		Fly(0f, 0f, 1300f, 30, eAereoState.ATERRA);
		Fly(0f, 10f, 1500f, 10);
		Fly(0f, 0f, 1500f, 1, eAereoState.ATERRA);
		Fly(0f, 0f, 1650f, 15, eAereoState.ATERRA);
		// Only the last ground run counts, 1500 to 1650. The earlier 300 m run ended with a hop,
		// and the fuselage scraping ends this one at 150 m.
		aircraft.fuseSkidding = true;
		Fly(0f, 0f, 1650f, 1, eAereoState.ATERRA);
		Stop(3f);
		Result("150 m", Color.green);
	}

	[Theory]
	[InlineData(1500, true)]
	[InlineData(800, false)]
	public void FlyPathAddsPointsAndEndsOnLandingGreenWithAMedal(int points, bool medal)
	{
		Start(ChallengerType.FlyPath, 3000f, 2000f, 1000f);
		ChallengerController_FlyPath.instance.addPoint(points);
		Fly(0f, 0f, 100f, 10);
		Assert.Equal("+" + points, hud.addValue.text);
		Fly(0f, 0f, 2000f, 200);
		Stop(3f);
		// 1500 reaches bronze 1000 and ends green; 800 reaches no target and ends red.
		Result(points.ToString(), medal ? Color.green : Color.red);
		Assert.Equal(string.Empty, hud.addValue.text);
	}

	[Fact]
	public void LandingCompetitionAddsTouchdownAndLandingScores()
	{
		Target<ChallengerObjectTarget>(0f);
		Start(ChallengerType.LandingCompetition, 20000f, 15000f, 10000f);
		Fly(60.005f, 0.1998f, 0f, 2898);
		Fly(60.005f, 0.0999f, 0f, 1);
		Fly(60.005f, 0f, 0f, 1, eAereoState.ATERRA);
		Fly(2460.355f, 0f, 0f, 3000, eAereoState.ATERRA);
		Stop(4f);
		Result("16831", Color.green);
	}

	[Fact]
	public void LandingCompetitionKeepsTheLandingScoresWhileTheyCountUp()
	{
		Target<ChallengerObjectTarget>(100f);
		Start(ChallengerType.LandingCompetition, 3f, 2f, 1f);
		Fly(0f, 10f, 0f, 1);
		Fly(0f, 0f, 50f, 50);
		// Touchdown is 50 m before the target at z = 100. The 10 m descent over 50 steps of 0.02 s
		// gives 10.0 m/s.
		Assert.Equal("50 m\n10.0 m/s", hud.addValue.text);
		Stop(0.02f);
		string scores = hud.addValue.text;
		EngineHost.Step();
		Assert.Equal(scores, hud.addValue.text);
	}

	[Fact]
	public void SlalomTimesTheGatesPassedInOrder()
	{
		Start(ChallengerType.Slalom, 20f, 30f, 40f);
		Pass(1);
		Pass(2);
		Pass(3);
		Fly(0f, 0f, 1000f, 500);
		Stop(5f);
		Result("0:12.02", Color.green);
	}

	[Theory]
	[InlineData(2, "challenge_failfor_slalomfailed")]
	[InlineData(1, "challenge_failfor_slalomnotcompleted")]
	public void SlalomFailsOnAWrongGateOrALandingBeforeTheLast(int gate, string reason)
	{
		Start(ChallengerType.Slalom, 20f, 30f, 40f);
		Pass(gate);
		Stop(1f);
		// Passing gate 2 first is a wrong gate and ends white. Passing only gate 1 and then
		// landing ends red.
		Fail(reason, gate == 1 ? Color.red : Color.white);
	}

	[Fact]
	public void LateTakeoffFailsWhenTurningOver90Degrees()
	{
		Start(ChallengerType.LateTakeoff, 1400f, 1200f, 1000f);
		Fly(200f, 0f, 0f, 10, eAereoState.ATERRA);
		aircraft.transform.rotation = Quaternion.Euler(0f, 100f, 0f);
		Fly(200f, 0f, 200f, 10, eAereoState.ATERRA);
		Fail("challenge_failfor_heading", Color.white);
	}

	[Fact]
	public void HighPointFailsTwoSecondsAfterAStall()
	{
		Start(ChallengerType.HighPoint, 2500f, 2000f, 1000f);
		Fly(0f, 500f, 1000f, 50);
		aircraft.Stallo = true;
		// With Stallo set, the game must still be playing at 1.9 s and must be over at 2.1 s.
		EngineHost.Run(1.9f);
		Assert.Equal(eGameState.PLAYING, Master.GameState);
		EngineHost.Run(0.2f);
		Fail("challenge_failfor_stall", Color.red);
	}

	[Theory]
	[InlineData(ChallengerType.FastLand, "LIRF")]
	[InlineData(ChallengerType.ShorterLand, "LIRF")]
	[InlineData(ChallengerType.StopHere, "VRMM")]
	public void StoppingElsewhereRunsOutOfTime(ChallengerType type, string airport)
	{
		Start(type, 10f, 20f, 30f, 3f);
		Fly(0f, 0f, 0f, 1, eAereoState.ATERRA);
		// With a 3 s limit, a stop at the wrong airport, or StopHere without its zone, gives no
		// result. The time reason comes only after about 3.1 s.
		Stop(2.9f, airport);
		Assert.Equal(eGameState.PLAYING, Master.GameState);
		EngineHost.Run(0.2f);
		Fail("challenge_failfor_time", Color.white);
	}

	class Probe : ChallengerController
	{
		public float Next(bool greater, float value)
		{
			// Probe reaches the protected setNextTarget and currentTargetValue with fixed targets
			// of 300, 200 and 100.
			challenger = new ChallengerBase { targets = new ChallengerTargets(300f, 200f, 100f) };
			greatesIsBetter = greater;
			setNextTarget(value);
			return currentTargetValue;
		}
	}

	/// <summary>
	/// When greater is better, 250 has reached 200, and a value below all targets gives 100. When
	/// smaller is better, 150 has reached 200, and a value above all gives 300. The fallback is
	/// therefore the loosest target in either direction.
	/// </summary>
	[Theory]
	[InlineData(true, float.MinValue, 100f)]
	[InlineData(true, 250f, 200f)]
	[InlineData(true, 350f, 300f)]
	[InlineData(false, float.MaxValue, 300f)]
	[InlineData(false, 150f, 200f)]
	[InlineData(false, 50f, 100f)]
	public void TargetIsTheBestReachedOrElseBronze(bool greater, float value, float target)
	{
		Assert.Equal(target, new Probe().Next(greater, value));
	}

	[Fact]
	public void StateManagerMeasuresTheAircraftMovement()
	{
		Start(ChallengerType.HighSpeed, 300f, 200f, 100f);
		Fly(0f, 500f, 0f, 1);
		Fly(30f, 490f, 40f, 10);
		StateManager state = StateManager.ActiveStateManager;
		// Each of the last 10 steps moves (3, −1, 4), which is 5.10 m in 0.02 s: 255 m/s, about
		// 495.6 kt. −1 m a step is −50 m/s. The horizontal path adds up to 50 m, while the first,
		// purely vertical step adds none.
		Assert.Equal(495.6f, state.Speed, 1);
		Assert.Equal(-50f, state.VerticalSpeed, 2);
		Assert.Equal(490f, state.Altitude, 2);
		Assert.Equal(new Vector3(30f, 490f, 40f), state.AircraftPosition);
		Assert.Equal(50f, state.distanceFlied, 2);
	}

	[Fact]
	public void ReplayPlaysTheRecordedFlightFromTheChosenFifth()
	{
		Start(ChallengerType.FastLand, 60f, 90f, 120f);
		level.Cameras = new[] { Make<Camera>("Cockpit"), Make<Camera>("Chase") };
		Fly(0f, 0f, 1000f, 100);
		level.GameOver("challenge_failfor_time");
		level.InitReplay(2);
		// With 100 recorded steps of 10 m, index 40 (two fifths) holds z = 410, and one played
		// step reaches index 41 at z = 420.
		Assert.Equal(410f, aircraft.transform.position.z);
		level.StartReplay();
		EngineHost.Step();
		level.PlayPauseReplay();
		EngineHost.Step();
		Assert.Equal(41, level.replayIndex);
		Assert.Equal(420f, aircraft.transform.position.z);
		level.StopReplay();
		Assert.Equal(1000f, aircraft.transform.position.z);
		level.NextReplayCamera();
		Assert.Same(level.Cameras[1], level.getActiveCamera());
	}
}
