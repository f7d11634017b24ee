/*
 * Drives aircraft and cockpit components through EngineHost frames, then checks the poses, engine
 * states, power figures and quality cuts they produce. Go builds named objects, optionally under a
 * parent. Flight gives a Level_Replay an Aircraft as ActiveAircraft. NewEngine adds an engine with
 * a child fan transform. Each test builds its objects, advances time with EngineHost.Step or
 * EngineHost.Run, and only then asserts.
 */
using UnityEngine;
using Xunit;
using Mode = QualitySetDestroy.QualitySetDisableMode;
using State = Engine.EngineState;

public class AircraftTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so the reset, the Random seed 7 and quality level
	/// 3 apply before every test. Tests that need another level assign it before building their
	/// objects.
	/// </summary>
	public AircraftTests()
	{
		EngineHost.Reset();
		Random.InitState(7);
		QualitySet.GlobalLevel = 3;
	}

	/// <summary>
	/// parent is tested with Unity-style truth from the stub Object, so a null or destroyed
	/// component leaves the new object at the root.
	/// </summary>
	static GameObject Go(string name, Component parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	/// <summary>
	/// The chained assignment returns the same Aircraft that the new Level_Replay now holds as
	/// ActiveAircraft.
	/// </summary>
	static AircraftBase Flight()
	{
		Level level = Go("level").AddComponent<Level_Replay>();
		return level.ActiveAircraft = Go("aircraft").AddComponent<Aircraft>();
	}

	static T NewEngine<T>(Component parent = null) where T : Engine
	{
		T engine = Go("engine", parent).AddComponent<T>();
		engine.fan = Go("fan", engine).transform;
		return engine;
	}

	[Fact]
	public void LightIntermittenceTogglesItsLightAfterItsPeriod()
	{
		GameObject lamp = Go("lamp");
		GameObject light = Go("light", lamp.transform);
		lamp.AddComponent<LightIntermittence>().every = 1f;
		// Time adds up across calls: the first check is at 0.9 s and the second at 2.1 s.
		EngineHost.Run(0.9f);
		Assert.True(light.activeSelf);
		EngineHost.Run(1.2f);
		Assert.False(light.activeSelf);
	}

	[Fact]
	public void StickAndClocheFollowThePilotsInputs()
	{
		AircraftBase aircraft = Flight();
		aircraft.inputVertical = 0.5f;
		aircraft.inputHorizontal = -1f;
		Transform stick = Go("stick").AddComponent<Cockpit_Joystick>().transform;
		Cockpit_Cloche cloche = Go("cloche").AddComponent<Cockpit_Cloche>();
		cloche.verticalMultipler = new Vector3(20f, 0f, 0f);
		cloche.horizontalMultiplier = new Vector3(0f, 0f, 30f);
		// Angles read back in 0..360, so 355 and 350 mean −5 and −10 degrees. The cloche gets 0.5
		// × 20 = 10 on x and −1 × 30 = −30 on z, read as 330.
		EngineHost.Run(5f);
		Assert.Equal(355f, stick.localEulerAngles.x, 2);
		Assert.Equal(350f, stick.localEulerAngles.z, 2);
		Assert.Equal(10f, cloche.transform.localEulerAngles.x, 1);
		Assert.Equal(330f, cloche.transform.localEulerAngles.z, 1);
	}

	[Theory]
	[InlineData(eGearState.DOWN, 15f)]
	[InlineData(eGearState.TOUP, 320f)]
	[InlineData(eGearState.UP, 320f)]
	[InlineData(eGearState.TODOWN, 15f)]
	public void GearLeverGoesUpAsSoonAsTheGearRetractsEveryFewFrames(eGearState gear, float angle)
	{
		AircraftBase aircraft = Flight();
		aircraft.LandingGearState = gear;
		Transform lever = Go("lever").AddComponent<Cockpit_LandingGear>().transform;
		EngineHost.Step();
		Assert.Equal(angle, lever.localEulerAngles.x, 2);
		// Flips the gear against the lever's first pose: 320 is the up pose, so the gear goes
		// DOWN, and 15 is down, so it goes UP. The lever must then hold its old angle through 0.08
		// s of frames and move on the next single Step.
		aircraft.LandingGearState = angle > 100f ? eGearState.DOWN : eGearState.UP;
		EngineHost.Run(0.08f);
		Assert.Equal(angle, lever.localEulerAngles.x, 2);
		EngineHost.Step();
		Assert.NotEqual(angle, lever.localEulerAngles.x, 2);
	}

	[Theory]
	[InlineData(false, 40f, 320f)]
	[InlineData(true, 40f, 320f)]
	[InlineData(true, 20f, 340f)]
	public void ThrottleLeversEaseTowardTheirEnginesThrottle(bool adv, float param, float angle)
	{
		InputManager input = Go("input").AddComponent<InputManager>();
		input.engineThrottles[1] = 1f;
		GameObject lever = Go("lever");
		if (adv)
		{
			Cockpit_Power_adv power = lever.AddComponent<Cockpit_Power_adv>();
			power.engineIndex = 1;
			power.Param = param;
		}
		else
		{
			lever.AddComponent<Cockpit_Power>().engineIndex = 1;
		}
		// This lever keeps its default engineIndex, and only index 1 has a throttle set, so it
		// must stay at 0.
		Transform idle = Go("idle").AddComponent<Cockpit_Power>().transform;
		EngineHost.Run(0.5f);
		// Starting from 0, the lever must have covered between half and four fifths of its way at
		// 0.5 s. For example, for 320 with param 40 it must read 328 to 340.
		Assert.InRange(lever.transform.localEulerAngles.x, angle + 0.2f * param, angle + 0.5f * param);
		EngineHost.Run(6f);
		Assert.Equal(angle, lever.transform.localEulerAngles.x, 1);
		Assert.Equal(0f, idle.localEulerAngles.x);
	}

	[Fact]
	public void EnginesStartSpoolToTheRequestedPowerAndLoseItOnFire()
	{
		GameObject wing = Go("engines");
		Engine left = NewEngine<Engine>(wing.transform);
		Engine right = NewEngine<Engine>(wing.transform);
		left.balanceFactor = -1f;
		right.balanceFactor = 1f;
		AudioSource sound = left.gameObject.AddComponent<AudioSource>();
		EnginesManager manager = wing.AddComponent<EnginesManager>();
		// The manager on the shared parent is expected to index its child engines in order, which
		// gives right index 1.
		Assert.Same(right, manager[1]);
		Assert.Equal(1, right.engineIndex);
		left.StartEngine();
		right.StartEngine();
		// Starting must last between 3.9 and 4.1 s, and the left engine's AudioSource plays only
		// during it.
		EngineHost.Run(3.9f);
		Assert.Equal(State.Starting, left.CurrentEngineState);
		Assert.True(sound.isPlaying);
		EngineHost.Run(0.2f);
		Assert.Equal(State.Started, left.CurrentEngineState);
		Assert.False(sound.isPlaying);
		manager.setAveragePowerRequested(0.8f);
		EngineHost.Run(1f);
		// One second after the request the power is only 0.2 to 0.3; four seconds after, both
		// engines must be at 0.8.
		Assert.InRange(manager.getPowerFactor().powerFactor, 0.2f, 0.3f);
		EngineHost.Run(3f);
		EnginesManager.EnginePowerResult result = manager.getPowerFactor();
		Assert.Equal(0.8f, result.powerFactor, 3);
		Assert.Equal(0.8f, result.powerLeft, 3);
		Assert.Equal(0f, result.powerBalance, 3);
		Assert.Equal(2, result.numberOfEngineWorking);
		left.FireEngine(0.15f);
		EngineHost.Run(3f);
		result = manager.getPowerFactor();
		Assert.Equal(0.15f, left.getResultPower(), 3);
		// With the left engine on fire at 0.15 and the right one at 0.8, the factor is their mean,
		// (0.15 + 0.8) / 2 = 0.475, and only the right engine still counts as working.
		Assert.Equal(0.475f, result.powerFactor, 3);
		Assert.Equal(0.825f, result.powerBalance, 3);
		Assert.Equal(1, result.numberOfEngineWorking);
		Assert.Equal(0.475f, result.noiseData.power, 3);
		Assert.Equal(0.63f, result.noiseData.rpm, 2);
	}

	[Theory]
	[InlineData(State.Started, 3, true)]
	[InlineData(State.Starting, 1, true)]
	[InlineData(State.Starting, 2, false)]
	public void BluredFanShowsWhileRunningOrAtLowQuality(State state, int quality, bool blured)
	{
		// A started engine shows the blurred fan at level 3. A starting engine shows it at level 1
		// but not at level 2.
		QualitySet.GlobalLevel = quality;
		EngineBlured engine = NewEngine<EngineBlured>();
		engine.fanBlured = Go("blured", engine).transform;
		engine.fanRear = Go("rear", engine).transform;
		engine.CurrentEngineState = state;
		EngineHost.Run(1f);
		Assert.Equal(blured, engine.fanBlured.gameObject.activeSelf);
		Assert.Equal(!blured, engine.fan.gameObject.activeSelf);
		Assert.NotEqual(0f, (blured ? engine.fanBlured : engine.fan).localEulerAngles.z);
		Assert.NotEqual(0f, engine.fanRear.localEulerAngles.z);
	}

	[Theory]
	[InlineData(State.Stopped, 1f, State.Started, true)]
	[InlineData(State.Broken, 0.4f, State.Broken, true)]
	[InlineData(State.Fired, 0.4f, State.Fired, true)]
	[InlineData(State.Started, 2.4f, State.Started, true)]
	[InlineData(State.Stopped, 1f, State.Started, false)]
	public void TurbofanStartEffectPitchesForItsStateAndSwapsTheFan(State from, float pitch, State end, bool withSound)
	{
		EngineTurbofan engine = NewEngine<EngineTurbofan>();
		engine.fanBlured = Go("blured", engine).transform;
		engine.engineStartEffect = Go("effect", engine);
		ParticleSystem effect = engine.engineStartEffect.AddComponent<ParticleSystem>();
		AudioSource sound = withSound ? engine.engineStartEffect.AddComponent<AudioSource>() : null;
		engine.CurrentEngineState = from;
		engine.StartEngine();
		EngineHost.Step();
		// sound == null short-circuits, so the case without an AudioSource checks only the
		// particle effect. The expected pitch is 0.4 for Broken and Fired, 1 for Stopped and 2.4
		// for Started.
		Assert.True(effect.isPlaying && (sound == null || sound.isPlaying && sound.pitch == pitch));
		EngineHost.Run(4f);
		Assert.False(effect.isPlaying || sound != null && sound.isPlaying);
		Assert.Equal(end, engine.CurrentEngineState);
		// After 4 s the effect has stopped, and the blurred fan replaces the plain one only if the
		// engine ended Started.
		Assert.Equal(end == State.Started, engine.fanBlured.gameObject.activeSelf);
		Assert.Equal(end != State.Started, engine.fan.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(Mode.ActiveFalse, 1)]
	[InlineData(Mode.MeshRender, 1)]
	[InlineData(Mode.Destroy, 1)]
	[InlineData(Mode.Material, 1)]
	[InlineData(Mode.Destroy, 2)]
	public void QualitySetDestroyCutsBelowItsQualityLevel(Mode mode, int quality)
	{
		QualitySet.GlobalLevel = quality;
		GameObject tree = Go("tree");
		Renderer look = tree.AddComponent<Renderer>();
		QualitySetDestroy cut = tree.AddComponent<QualitySetDestroy>();
		cut.disableMode = mode;
		cut.lowerMaterial = new Material();
		EngineHost.Step();
		// Only quality 1 is below the cut, so there each mode changes exactly its own check, and
		// at quality 2 none of them changes.
		bool Cut(Mode m) => quality < 2 && mode == m;
		// tree == null goes through the stub's Object ==, which is also true for a destroyed
		// object. The single Step lets the deferred Destroy happen, and tree && guards the active
		// check.
		Assert.Equal(Cut(Mode.Destroy), tree == null);
		Assert.Equal(Cut(Mode.ActiveFalse), tree && !tree.activeSelf);
		Assert.Equal(Cut(Mode.MeshRender), !look.enabled);
		Assert.Equal(Cut(Mode.Material), look.material == cut.lowerMaterial);
	}

	[Fact]
	public void AircraftNightSwitchesTheLightsOfItsGroups()
	{
		AircraftBase aircraft = Flight();
		GameObject group = Go("navigation", aircraft);
		GameObject light = Go("light", group.transform);
		group.AddComponent<LightsGroup>();
		// No frame runs between SetNight and the checks, so the lights of a LightsGroup under the
		// aircraft must switch at once.
		aircraft.SetNight(true);
		Assert.True(light.activeSelf);
		aircraft.SetNight(false);
		Assert.False(light.activeSelf);
	}
}
