/*
 * Builds a small weather scene and checks how RW_WeatherSet and RW_WeatherEvents react to reports,
 * altitude, time of day and replay. Scene places the world at fixed coordinates, adds one report
 * per METAR with each 0.5° further north, and wires an aircraft, camera, level, sky, particle
 * systems, a storm emitter and the weather set into the shared fields. Tests then move the
 * aircraft or sky clock and run the host to watch rain, clouds, wind, shader keywords, lights and
 * thunder flashes. Further tests cover self-illumination fading and the menu weather panel.
 */
using System;
using UnityEngine;
using Xunit;

public class WeatherTests
{
	TOD_Sky sky;
	RW_WeatherSet set;
	RW_WeatherEvents events;
	Level level;
	Aircraft aircraft;
	ParticleSystem rain, snow, rainReplay;
	ParticleEmitter storm;

	public WeatherTests()
	{
		EngineHost.Reset();
		Localization.language = "english";
	}

	/// <summary>
	/// Setup runs while the object is inactive, so Awake and OnEnable see the configured fields
	/// once it is activated.
	/// </summary>
	static T Make<T>(Action<T> setup = null, Transform parent = null) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		go.transform.parent = parent;
		T c = go.AddComponent<T>();
		setup?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	void Scene(params string[] metars)
	{
		// Reports are used only when the weather engine is set to real.
		Master.WeatherEngine = "real";
		RW_WorldManager world = Make<RW_WorldManager>(w => { w.Latitude = 4.19f; w.Longitude = 73.53f; });
		for (int i = 0; i < metars.Length; i++)
		{
			world.Weathers.Add(new RW_Weather(4.19f + i * 0.5f, 73.53f, metars[i]));
		}
		aircraft = Make<Aircraft>();
		Camera cam = Make<Camera>(c => c.transform.position = new Vector3(0, 0, -20));
		level = Make<Level_Replay>(l => { l.ActiveAircraft = aircraft; l.Cameras = new[] { cam }; });
		Make<StateManager>();
		sky = Make<TOD_Sky>();
		rain = Make<ParticleSystem>();
		snow = Make<ParticleSystem>();
		rainReplay = Make<ParticleSystem>();
		storm = Make<ParticleEmitter>(e => e.emit = false);
		events = Make<RW_WeatherEvents>(e => { e.rainParticleSystem = rain; e.snowParticleSystem = snow; e.rainReplayParticleSystem = rainReplay; e.snowReplayParticleSystem = snow; e.stormParticleEmitters = new[] { storm }; e.m_xRotationLimit = new Vector2(10, 30); });
		set = Make<RW_WeatherSet>(s => { s.sky = sky; s.WeatherEvents = events; s.cloud = new Material(); });
	}

	[Fact]
	public void NearestReportLoadsAtOnceThenTheNextFadesIn()
	{
		Scene("VRMM 27010KT 9999 -RA BKN020", "XXXX 09004MPS CAVOK");
		EngineHost.Run(0.2f);
		// The nearest report loads at once: BKN gives density 0.7 and light rain starts.
		Assert.True(set.isRaining() && rain.isPlaying && sky.Clouds.Density == 0.7f);
		// Ten knots become 5.144445 m/s, and the direction is copied unchanged.
		Assert.Equal((10 * 0.5144445f, 270f), (level.WindForce, level.WindWorldDirection));
		// Moving the aircraft far north makes the second report the nearest.
		aircraft.transform.position = new Vector3(0, 0, 50000);
		EngineHost.Run(3f);
		Assert.Same(RW_WorldManager.instance.Weathers[1], set.currentWeather);
		Assert.False(set.isRaining() || rain.isPlaying);
		// Wind switches at once, while cloud density only starts to fade and reaches near zero by
		// about 33 s.
		Assert.Equal((4f, 90f), (level.WindForce, level.WindWorldDirection));
		Assert.InRange(sky.Clouds.Density, 0.5f, 0.69f);
		EngineHost.Run(30f);
		Assert.InRange(sky.Clouds.Density, 0f, 0.01f);
	}

	[Fact]
	public void NightAndDaySwitchKeywordsLightsAndAircraft()
	{
		Scene("VRMM 00000KT CAVOK");
		LightsGroup street = Make<LightsGroup>();
		LightsGroup wing = Make<LightsGroup>(null, aircraft.transform);
		new GameObject("lamp").transform.parent = street.transform;
		new GameObject("lamp").transform.parent = wing.transform;
		EngineHost.Run(0.2f);
		foreach (bool night in new[] { true, false, true })
		{
			// On 21 June here, 20:00 reads as night and 07:00 as day.
			sky.Cycle.DateTime = new DateTime(2015, 6, 21, night ? 20 : 7, 0, 0);
			EngineHost.Run(3f);
			Assert.Equal((night, !night), (Shader.IsKeywordEnabled("NIGHT_ON"), Shader.IsKeywordEnabled("NIGHT_OFF")));
			Assert.Equal((night, night, night ? "night" : "day"), (street.transform.GetChild(0).gameObject.activeSelf, wing.transform.GetChild(0).gameObject.activeSelf, set.currentWeather.getCurrentMeteoIcon()));
		}
	}

	[Fact]
	public void AboveCloudBaseCloudsAndEffectsClearBelowTheyRestart()
	{
		Scene("VRMM 18005KT SHRA OVC010");
		EngineHost.Run(0.2f);
		// OVC010 puts the base at 304.8 m. Altitude 350 keeps the state it had: still under the
		// clouds when climbing from 0, but above when descending from 500. Only 100 brings effects
		// back, so the switch has a band around the base.
		foreach (var (altitude, under) in new[] { (0f, true), (350f, true), (500f, false), (350f, false), (100f, true), (500f, false) })
		{
			aircraft.transform.position = new Vector3(0, altitude, 0);
			EngineHost.Run(3f);
			Assert.Equal((under, under, under ? 1f : 0f), (set.isRaining(), events.IsStorming && storm.emit && rain.isPlaying, set.cloudDensity));
		}
	}

	[Fact]
	public void StormRunsAheadOfTheCameraInTheWindWithThunder()
	{
		Scene();
		level.WindForce = 10f;
		level.WindWorldDirection = 90f;
		RenderSettings.ambientLight = Color.grey;
		events.SnowStart();
		// Starting a storm stops the snow that was just started and runs rain with the storm
		// emitter.
		events.StormStart();
		Assert.True(rain.isPlaying && storm.emit && !snow.isPlaying);
		EngineHost.Step();
		Assert.Equal(290f, rain.main.startSpeed.constant);
		// The effects sit 50 above the camera at (0,0,-20), shifted sideways with the wind and
		// pitched to 30°, the top of m_xRotationLimit.
		Assert.Equal(new Vector3(-10, 50, -19.7f), events.transform.position);
		Assert.Equal(30f, events.transform.rotation.eulerAngles.x, 1);
		int frames = StepWhile(() => RenderSettings.ambientLight == Color.grey);
		// The number of frames until the ambient light leaves grey and returns measures one
		// thunder flash cycle.
		Assert.InRange(frames + StepWhile(() => RenderSettings.ambientLight != Color.grey), 320, 750);
	}

	[Fact]
	public void ReplayBelowTheCloudsPlaysTheStormOnTheReplaySystems()
	{
		// SCT020 gives a base of 609.6 m, so an aircraft at 460 is under the clouds.
		Scene("VRMM 141200Z 20010KT 9999 TSRA SCT020 27/24 Q1009");
		aircraft.transform.position = new Vector3(0, 460, 0);
		EngineHost.Run(0.2f);
		Assert.True(rain.isPlaying);
		level.InitReplay(2);
		level.StartReplay();
		EngineHost.Run(3f);
		// During replay the storm plays on the replay particle system instead of the live one.
		Assert.True(rainReplay.isPlaying && !rain.isPlaying);
	}

	static int StepWhile(Func<bool> busy)
	{
		int frames = 0;
		// The 1000-frame cap ends the loop even if the condition never changes.
		for (; frames < 1000 && busy(); frames++)
		{
			EngineHost.Step();
		}
		return frames;
	}

	[Fact]
	public void EventsEndDuringAFlashRestoresTheAmbientLight()
	{
		Scene();
		RenderSettings.ambientLight = Color.grey;
		events.StormStart();
		StepWhile(() => RenderSettings.ambientLight == Color.grey);
		Assert.NotEqual(Color.grey, RenderSettings.ambientLight);
		// Ending events in the middle of a flash puts the ambient light back to the colour it had
		// before.
		events.EventsEnd();
		Assert.Equal(Color.grey, RenderSettings.ambientLight);
	}

	[Fact]
	public void SelfIlluminationFadesInAtNightAndOutByDay()
	{
		sky = Make<TOD_Sky>(s => s.Cycle.DateTime = new DateTime(2015, 6, 21, 0, 0, 0));
		Material_SelfIllimination lamp = Make<Material_SelfIllimination>(m => m.TargetMaterial = new Material());
		EngineHost.Run(0.5f);
		// At midnight emission fades in over about one second: halfway after 0.5 s, and the full
		// NightColor by 1.5 s.
		Assert.Equal(0.5f, lamp.TargetMaterial.GetColor("_EmissionColor").r, 2);
		EngineHost.Run(1f);
		Assert.Equal(lamp.NightColor, lamp.TargetMaterial.GetColor("_EmissionColor"));
		sky.Cycle.DateTime = new DateTime(2015, 6, 21, 12, 0, 0);
		EngineHost.Run(1.1f);
		Assert.Equal(Color.black, lamp.TargetMaterial.GetColor("_EmissionColor"));
	}

	static UILabelWriter Writer()
	{
		return Make<UILabel>().gameObject.AddComponent<UILabelWriter>();
	}

	static string Text(UILabelWriter writer)
	{
		return writer.GetComponent<UILabel>().text;
	}

	[Theory]
	[InlineData(0, "CHALLENGE", "Close call", "03")]
	[InlineData(1, "MISSION", "Night patrol", "03")]
	[InlineData(2, "FASTLAND", "Fast landing", "")]
	[InlineData(3, "FLIGHT SIM.", "Takeoff", "")]
	public void WeatherPanelShowsTheLevelWithWeatherIconAndWindStep(int kind, string type, string name, string number)
	{
		// Wind 7.5 with rain, overcast clouds, at 23:00 local time.
		RW_Weather weather = new RW_Weather(23f, RW_WeatherType.Rain, RW_CloudType.Overcast, 1000f, 7.5f, 0f, "VRMM", 0);
		MenuWeatherManager panel = Make<MenuWeatherManager>(p => { p.levelName = Writer(); p.weathersetLabel = Writer(); p.windLabel = Writer(); p.levelType = Make<UILabel>(); p.levelNumber = Make<UILabel>(); p.weaterSetGroup = Make<UISprite>(null, new GameObject("set").transform); p.windGroup = Make<UISprite>(null, new GameObject("wind").transform); });
		switch (kind)
		{
			case 0:
				panel.initFromChallenger(new ChallengerBase { index = 2, weatherCondition = weather }, false);
				break;
			case 1:
				panel.initFromMission(new MissionSummary { missionDescription = name, missionIndex = 2, weatherCondition = weather }, false);
				break;
			case 2:
				// With time scale 0 the animated fast-land panel still moves: after one frame the
				// wind group's parent is near y 9.5, and after 1.2 s it has settled.
				Time.timeScale = 0f;
				panel.initFromFastLand(new FastLand { weatherCondition = weather }, true);
				EngineHost.Step();
				Assert.InRange(panel.windGroup.transform.parent.localPosition.y, 9f, 10f);
				EngineHost.Run(1.2f);
				break;
			default:
				panel.initFromFlightSimulator(new FlightSimulator { type = FlightSimulator.FlightSimulatorType.Takeoff, weatherCondition = weather }, false);
				break;
		}
		// Only challenges and missions show a number, the index 2 written as "03".
		Assert.Equal((name, type, number, number != ""), (Text(panel.levelName), panel.levelType.text, panel.levelNumber.text, panel.levelNumber.gameObject.activeSelf));
		Assert.Equal(("night_rain", "wind-2"), (((UISprite)panel.weaterSetGroup).spriteName, ((UISprite)panel.windGroup).spriteName));
		// Wind 7.5 is shown as 7 m/s and uses the wind-2 sprite.
		Assert.Equal(("Wind 7 m/s", "23:00\nRain"), (Text(panel.windLabel), Text(panel.weathersetLabel)));
		Assert.Equal((1f, Vector3.zero), (panel.windGroup.alpha, panel.weaterSetGroup.transform.parent.localPosition));
	}
}
