/*
 * Runs one challenge with no player: it checks the requested mode, builds the scene objects that
 * Level and ChallengerController look up, puts the challenge in Master.currentPlayBox and starts
 * the mission. It then moves the aircraft itself in fixed 0.02 s steps through Move, and stops
 * early once Master.GameState leaves PLAYING. The static fields hold the aircraft, the HUD and the
 * last HUD text printed, which Print shares between calls.
 */
using System;
using UnityEngine;
using ChallengerType = ChallengerBase.ChallengerType;

// The engine's part and the pilot's: builds a challenge scene, starts the mission through the game's
// Level, and flies an approach and a landing at VRMM frame by frame.
public static class Program
{
	static Aircraft aircraft;
	static GUIChallenger hud;
	static string shown = string.Empty;
	static float shownAt = -1f;
	// The modes that this approach and landing bring to an end.
	static ChallengerType[] flown = { ChallengerType.FastLand, ChallengerType.FlyPath, ChallengerType.HedgeHopping, ChallengerType.HitPoint, ChallengerType.LandingCompetition, ChallengerType.ShorterLand, ChallengerType.Slalom, ChallengerType.StopHere };

	static T Make<T>(string name, Component parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go.AddComponent<T>();
	}

	public static int Main(string[] args)
	{
		ChallengerType type = ChallengerType.FastLand;
		// Enum.TryParse ignores case here, and a name that parses but is not in flown is also
		// rejected, so exit code 1 covers both cases.
		if (args.Length > 0 && (!Enum.TryParse(args[0], true, out type) || Array.IndexOf(flown, type) < 0))
		{
			Console.WriteLine("Unknown challenge " + args[0] + "; one of: " + string.Join(", ", flown));
			return 1;
		}
		aircraft = Make<Aircraft>("Aircraft");
		aircraft.transform.position = new Vector3(0f, 150f, -3000f);
		Make<StateManager>("State");
		// GUI_Alarm_Manager.Update uses alarmSound without a null check, so it needs a source.
		Make<GUI_Alarm_Manager>("Alarms").alarmSound = Make<AudioSource>("Siren");
		MenuMaster menu = Make<MenuMaster>("Menu");
		// The Win and End views are made children of the menu so that MenuMaster.LoadViewImmediate
		// can find them by name; they stay hidden until Level switches to them.
		Make<MenuView>("Win", menu).gameObject.SetActive(false);
		Make<MenuView>("End", menu).gameObject.SetActive(false);
		// ChallengerController.Init clears both labels and finds this HUD through Level.Gui, so
		// both must exist before StartMission.
		hud = Make<GUIChallenger>("Hud");
		hud.currentValue = Make<UILabel>("Value", hud);
		hud.addValue = Make<UILabel>("Add", hud);
		hud.targetGUI = new GameObject("TargetGUI");
		Make<ChallengerObjectTarget>("Target");
		StopZoneDetector zone = Make<StopZoneDetector>("StopZone");
		Level_Replay level = Make<Level_Replay>("Level");
		level.ActiveAircraft = aircraft;
		level.Gui = hud.gameObject;

		ChallengerBase challenger = new ChallengerBase();
		challenger.challengerType = type;
		challenger.duration = 300f;
		challenger.scenario = new ChallengerScenario("VRMM", false, true, 0f, 3000f, 0f, 150f);
		// ChallengerController.setNextTarget sorts the three targets, so the order of the
		// arguments does not decide which target is easiest.
		switch (type)
		{
			case ChallengerType.HitPoint:
				challenger.targets = new ChallengerTargets(10f, 30f, 60f);
				break;
			case ChallengerType.ShorterLand:
				challenger.targets = new ChallengerTargets(500f, 800f, 1200f);
				break;
			case ChallengerType.LandingCompetition:
				challenger.targets = new ChallengerTargets(30000f, 25000f, 20000f);
				break;
			default:
				challenger.targets = new ChallengerTargets(75f, 90f, 120f);
				break;
		}
		// Level.StartMission builds its challenge phase from this PlayBox only when it has no
		// phases of its own.
		Master.currentPlayBox = new PlayBox();
		Master.currentPlayBox.challenger = challenger;
		Console.WriteLine("Challenge " + type + " at VRMM, targets " + challenger.targets);
		EngineHost.Step();
		level.StartMission();

		aircraft.Stato = eAereoState.VOLO;
		Console.WriteLine("Approach: 3000 m out, 150 m high, 60 m/s");
		// At 60 m/s forward and 3 m/s down, about 2500 steps of 0.02 s cover the 3000 m while the
		// 150 m of height falls to zero.
		while (aircraft.transform.position.z < 0f && Playing())
		{
			Move(new Vector3(0f, -3f, 60f));
		}
		aircraft.Stato = eAereoState.ATERRA;
		Console.WriteLine("Touchdown at " + Time.time.ToString("0.0") + " s");
		Collider nose = Make<Collider>("NoseTrigger");
		bool inZone = false;
		// Speed drops by 0.06 m/s every 0.02 s step, a braking of 3 m/s², so the roll lasts about
		// 20 s and about 600 m, passing 500 m unless the game ends first.
		for (float speed = 60f; speed > 0f && Playing(); speed -= 3f * 0.02f)
		{
			Move(new Vector3(0f, 0f, speed));
			if (!inZone && aircraft.transform.position.z > 500f)
			{
				zone.SendMessage("OnTriggerEnter", nose);
				inZone = true;
			}
		}
		aircraft.AtterratoIn = "VRMM";
		aircraft.Stato = eAereoState.ATTERRATOBASE;
		Console.WriteLine("Stopped at VRMM, " + aircraft.transform.position.z.ToString("0") + " m past the threshold");
		for (int frame = 0; frame < 1000 && Playing(); frame++)
		{
			Move(Vector3.zero);
		}

		Print(true);
		Color color = hud.currentValue.color;
		Console.WriteLine("Result: " + hud.currentValue.text + " (" + (color == Color.green ? "green" : color == Color.red ? "red" : "white") + ")");
		Console.WriteLine("Game state: " + Master.GameState + ", view: " + (MenuMaster.instance.currentView != null ? MenuMaster.instance.currentView.name : "none"));
		if (level.GameOverReason != null)
		{
			Console.WriteLine("Reason: " + level.GameOverReason);
		}
		return 0;
	}

	static bool Playing()
	{
		return Master.GameState == eGameState.PLAYING;
	}

	static void Move(Vector3 velocity)
	{
		aircraft.transform.position = aircraft.transform.position + velocity * 0.02f;
		EngineHost.Step(0.02f);
		Print(false);
	}

	static void Print(bool always)
	{
		string text = hud.currentValue.text + (string.IsNullOrEmpty(hud.addValue.text) ? string.Empty : "  " + hud.addValue.text.Replace("\n", " "));
		// A line is printed only when the HUD text has changed and, unless always is set, at least
		// 5 s after the previous line.
		if (text != shown && (always || Time.time >= shownAt + 5f))
		{
			shown = text;
			shownAt = Time.time;
			Console.WriteLine(Time.time.ToString("00.0").PadLeft(6) + " s  HUD " + text);
		}
	}
}
