/*
 * Exercises the polar terrain tiles and the water shader driver through a stepped engine host.
 * Small builders create a manager and tiles with their child objects, and tests drive loading,
 * sizing, naming, height calculation, Mercator conversions, cloud spawning and element cleanup. A
 * full-scene test checks that the manager shows the loading view, pauses the game and audio, and
 * on completion resumes the level and switches to the in-game view. The constructor resets the
 * host, sets quality 1 and seeds the random generator, so cloud counts and noise repeat on every
 * run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TerrainTests
{
	public TerrainTests()
	{
		EngineHost.Reset();
		QualitySet.GlobalLevel = 1;
		// A fixed seed keeps the random cloud count and noise identical between runs, so the range
		// checks below stay stable.
		Random.InitState(3);
	}

	static RW_TerrainManagerPolar Manager()
	{
		GameObject go = new GameObject("Terrain");
		// The object stays inactive so that adding the component does not run Awake before the
		// extent and pixel origin fields are set.
		go.SetActive(false);
		RW_TerrainManagerPolar manager = go.AddComponent<RW_TerrainManagerPolar>();
		manager.LongitudeWidth = 6500f;
		manager.LatitudeHeight = 3500f;
		manager.pxoffsetx = 1;
		manager.PxStartX = 100;
		return manager;
	}

	static RW_TerrainPartPolar Tile(RW_TerrainManagerPolar manager)
	{
		RW_TerrainPartPolar part = new GameObject("Part").AddComponent<RW_TerrainPartPolar>();
		part.PartGOSD = new GameObject("SD");
		part.PartGOSD.AddComponent<Terrain>();
		part.CloudsTransform = new GameObject("Clouds").transform;
		part.Elements = new GameObject("Elements").transform;
		// Passing null gives a tile that has not been initialised, for tests that only need pure
		// conversions or that let a manager own its parts.
		if (manager)
		{
			part.Init(manager);
		}
		return part;
	}

	static TerrainData Data(RW_TerrainPartPolar part) => part.PartGOSD.GetComponent<Terrain>().terrainData;

	static RW_WorldManager World() => new GameObject("World").AddComponent<RW_WorldManager>();

	[Fact]
	public void ManagerLoadsItsTwoTilesAndCompletesTheLoadingView()
	{
		Master.currentPlayBox = null;
		Master.ActiveMenu = null;
		Level level = new GameObject("Level").AddComponent<Level_Replay>();
		level.Gui = new GameObject("Gui");
		GameObject radio = new GameObject("Radio");
		radio.transform.parent = level.Gui.transform;
		radio.AddComponent<AudioRadio>();
		radio.AddComponent<AudioSource>().Play();
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<MenuMaster>();
		GameObject view = new GameObject("LoadingTerrain");
		view.SetActive(false);
		view.transform.parent = menu.transform;
		MenuViewLoadingTerrain loading = view.AddComponent<MenuViewLoadingTerrain>();
		loading.ProgressBar = new GameObject("Bar").AddComponent<UISprite>();
		new GameObject("InGame").AddComponent<MenuView>().transform.parent = menu.transform;
		RW_TerrainManagerPolar manager = new GameObject("Terrain").AddComponent<RW_TerrainManagerPolar>();
		// Two uninitialised tiles let the manager do the wiring itself while it loads.
		manager.Parts = new[] { Tile(null), Tile(null) };
		EngineHost.Step();
		// After one frame the bar is at 400, and it reaches 800 once both tiles have finished.
		Assert.Equal(400, loading.ProgressBar.width);
		Assert.Same(loading, MenuMaster.instance.currentView);
		Assert.True(Master.Paused && !radio.GetComponent<AudioSource>().isPlaying);
		Assert.False(level.Started);
		EngineHost.Run(0.1f);
		Assert.Equal(800, loading.ProgressBar.width);
		Assert.True(level.Started);
		Assert.False(Master.Paused);
		Assert.Equal("InGame", MenuMaster.instance.currentView.name);
		foreach (RW_TerrainPartPolar part in manager.Parts)
		{
			float[,] heights = Data(part).GetHeights(0, 0, 65, 65);
			float[,,] maps = Data(part).GetAlphamaps(0, 0, 64, 64);
			for (int y = 0; y < 65; y++)
			{
				for (int x = 0; x < 65; x++)
				{
					// Every height is 0.12 plus half the shared noise sample, so noise in [0,1]
					// keeps heights in [0.12,0.62]; only the 64x64 alphamap is checked, and there
					// only layer 1 carries weight.
					Assert.Equal(0.12f + manager.Noise[x + y * 65] * 0.5f, heights[y, x], 5);
					Assert.InRange(heights[y, x], 0.12f, 0.62f);
					for (int k = 0; x < 64 && y < 64 && k < 5; k++)
					{
						Assert.Equal(k == 1 ? 1f : 0f, maps[y, x, k]);
					}
				}
			}
		}
		// The second tile sits exactly one longitude width to the right of the first.
		Assert.Equal(manager.LongitudeWidth, manager.Parts[1].transform.position.x);
	}

	[Fact]
	public void CoroutinePathHidesTheTileUntilAllThreeStepsRanAndTheDirectPathDoesNot()
	{
		RW_TerrainPartPolar part = Tile(Manager());
		// With the extra argument, loading runs stepwise: at 0.55 s the tile is still hidden and
		// invalid, and by 0.85 s all three steps have run.
		part.LoadTerrain(2, 3, 0.5f);
		EngineHost.Run(0.55f);
		Assert.False(part.PartGOSD.activeSelf || part.ValidData);
		EngineHost.Run(0.3f);
		Assert.True(part.PartGOSD.activeSelf && part.ValidData);
		Assert.Equal(1f, Data(part).GetAlphamaps(0, 0, 64, 64)[7, 9, 1]);
		RW_TerrainPartPolar direct = Tile(part.TerrainManager);
		// Without the third argument the load finishes before the call returns.
		direct.LoadTerrain(2, 3);
		Assert.True(direct.PartGOSD.activeSelf && direct.ValidData);
		SplatPrototype[] splats = Data(direct).splatPrototypes;
		Assert.Equal(new[] { "artic_forest", "peak", "artic_forest", "artic_forest", "water" }, System.Array.ConvertAll(splats, s => s.texture.name));
		Assert.Equal(new Vector2(4500f, 500f), splats[0].tileOffset);
		Assert.Equal(new Vector2(1500f, 1500f), splats[1].tileOffset);
	}

	[Fact]
	public void RefreshTerrainSizeFollowsTheManagersExtent()
	{
		RW_TerrainPartPolar part = Tile(Manager());
		part.LoadTerrain(0, 0);
		part.TerrainManager.LongitudeWidth = 2000f;
		// Size and splat tile offset follow the manager's new 2000 width, with no reload needed.
		part.RefreshTerrainSize(1, 2);
		Assert.Equal(new Vector3(2000f, 9809.596f, 3500f), Data(part).size);
		Assert.Equal(new Vector2(4000f, 2000f), Data(part).splatPrototypes[0].tileOffset);
	}

	[Fact]
	public void TerrainNameAddsTheWorldOriginAndSixteenPixelsPerTile()
	{
		World().PxAbsQuadroStartY = 1000;
		// With PxStartX 100 and origin Y 1000, tile (2,3) gives 100+2×16=132 and 1000+3×16=1048,
		// and the last argument becomes the sp suffix.
		Assert.Equal("terraindata_132_1048_sp2", Tile(Manager()).terrainName(2, 3, 2));
	}

	[Theory]
	[InlineData(0f, 0.6f, false)]
	[InlineData(1f, 0.4f, true)]
	public void CalculateDataAddsNoiseOnlyOnLand(float g, float height, bool water)
	{
		// A single-pixel world map whose green channel selects land (0) or water (1).
		World().World = new Texture2D(1, 1) { pixels = new[] { new Color(0.4f, g, 0f) } };
		RW_TerrainPartPolar part = Tile(Manager());
		// 4225 is 65×65, one noise sample per height vertex, all 0.5: land yields 0.6 and water
		// yields 0.4 with HasWater set.
		part.CalculateData(Enumerable.Repeat(0.5f, 4225).ToArray(), 8f, 8f);
		Assert.Equal(height, part.Data[10, 20], 4);
		Assert.Equal(water, part.HasWater);
	}

	[Theory]
	[InlineData(0f, 0f, 5376f, 8192f)]
	[InlineData(45f, 90f, 7674.26f, 12288f)]
	[InlineData(-70f, -180f, 850.74f, 0f)]
	public void MercatorConversionsAndTheirInverses(float lat, float lon, float py, float px)
	{
		RW_TerrainPartPolar part = Tile(null);
		Assert.Equal(py, part.CalculatePixelFromLatitude(lat), 1);
		Assert.Equal(px, part.CalculatePixelFromLongitude(lon), 1);
		Assert.Equal(lat, part.CalculateLatitudeFromPixel(py), 2);
		Assert.Equal(lon, part.CalculateLongitudeFromPixel(px), 3);
	}

	[Theory]
	[InlineData(2, 0.5f, 10, 14)]
	[InlineData(2, 0f, 0, 0)]
	[InlineData(1, 0.5f, 1, 1)]
	public void CloudsFollowTheWeathersDensityAboveQualityOne(int quality, float density, int min, int max)
	{
		GameObject weather = new GameObject("Weather");
		weather.SetActive(false);
		TOD_Sky sky = weather.AddComponent<TOD_Sky>();
		sky.Clouds.Density = density;
		weather.AddComponent<RW_WeatherSet>().sky = sky;
		weather.SetActive(true);
		QualitySet.GlobalLevel = quality;
		RW_TerrainPartPolar part = Tile(Manager());
		// A stale child checks that clouds from an earlier init are cleared at quality above 1:
		// the count excludes it and every cloud sits at 3200. At quality 1 it is the only child,
		// still at height 0.
		new GameObject("Old").transform.parent = part.CloudsTransform;
		part.InitTerrain();
		// Destroy takes effect at frame end, so one step is needed before counting children.
		EngineHost.Step();
		Assert.InRange(part.CloudsTransform.childCount, min, max);
		foreach (Transform cloud in part.CloudsTransform)
		{
			Assert.Equal(quality > 1 ? 3200f : 0f, cloud.position.y);
		}
	}

	[Fact]
	public void DestroyTerrainElementsRemovesThemFromTheWorld()
	{
		GameObject element = new GameObject("House");
		World().InstantiatedElements.Add(element);
		RW_TerrainPartPolar part = Tile(Manager());
		element.transform.parent = part.Elements;
		part.DestroyTerrainElements();
		EngineHost.Step();
		Assert.Empty(RW_WorldManager.instance.InstantiatedElements);
		// The destroyed object compares false through Unity's overloaded bool test.
		Assert.False((bool)element);
	}

	[Fact]
	public void WaterMoveSetsTheShaderGlobalsWithinHalf()
	{
		GameObject go = new GameObject("Water");
		go.SetActive(false);
		Texture2D bump = new Texture2D(1, 1);
		go.AddComponent<RW_WaterMove>().WaterBumpMap = bump;
		go.SetActive(true);
		Assert.Same(bump, Shader.GetGlobalTexture("_WaterBumpMap"));
		// After 50 s every component of the wave offset has wrapped back to within half a unit.
		EngineHost.Run(50f, 0.5f);
		Vector4 offset = Shader.GetGlobalVector("_WaveOffset");
		Assert.Equal(-0.05f, offset.x, 4);
		Assert.Equal(0.45f, offset.y, 4);
		Assert.Equal(-0.32f, offset.z, 4);
		Assert.Equal(-0.1575f, offset.w, 4);
	}
}
