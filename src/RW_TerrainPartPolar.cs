/*
 * Builds one square patch of polar terrain on a Unity Terrain. Heights come either from the
 * manager's shared noise table or from a world texture sampled bilinearly. Init, or Init with a
 * manager, must run before any loading, because it fetches the terrain data, sizes it from the
 * manager and rebuilds the five splat layers. Loading then runs three steps in a fixed order:
 * Step1 fills Data and the tile offsets, Step2 uploads heights and layers and sets ValidData, and
 * Step3 paints the alphamaps. A coroutine can spread these steps over frames, or one call can run
 * them all at once.
 */
using System;
using System.Collections;
using UnityEngine;

public class RW_TerrainPartPolar : MonoBehaviour
{
	[HideInInspector]
	public UnityEngine.Color[,] ColorData = new UnityEngine.Color[65, 65];

	[HideInInspector]
	public float[,] Data = new float[65, 65];

	public GameObject PartGOSD;

	public Transform CloudsTransform;

	public Transform Elements;

	public Material terrainMaterialHigh;

	public Material terrainMaterialMedium;

	public Material terrainMaterialLow;

	[HideInInspector]
	public Vector3 NextPosition = Vector3.zero;

	[HideInInspector]
	public RW_TerrainManagerPolar TerrainManager;

	[HideInInspector]
	public Terrain PartTerrain;

	[HideInInspector]
	public bool ValidData;

	[HideInInspector]
	public bool HasWater;

	[HideInInspector]
	public bool IsHD;

	[HideInInspector]
	public int xx;

	[HideInInspector]
	public int yy;

	protected int currentTerrainTexture = -2;

	/// <summary>
	/// Static, so every part shares one array, and each InitTexturesPolar call loads it again.
	/// </summary>
	protected static Texture2D[] splatTextures = new Texture2D[5];

	protected SplatPrototype[] splatsw;

	protected GameObject PartGOHD;

	protected Terrain PartTerrainSD;

	protected TerrainData PartTerrainDataSD;

	private const int cityTiling = 2500;

	public float CalculatePixelFromLatitude(float lat)
	{
		// Mercator projection: ln((1 + sin φ) / cos φ) equals ln tan(45° + φ/2), scaled by
		// 2607.5945 pixels and shifted so latitude 0 gives row 5376.
		return 5376f + 2607.5945f * Mathf.Log((1f + Mathf.Sin(lat * Mathf.Deg2Rad)) / Mathf.Cos(lat * Mathf.Deg2Rad));
	}

	public float CalculateLatitudeFromPixel(float y)
	{
		// Inverse of CalculatePixelFromLatitude: asin(tanh(v)) undoes ln((1 + sin φ) / cos φ), so
		// pixel 5376 returns latitude 0.
		return Mathf.Asin((float)Math.Tanh((y - 5376.0) / 2607.5945150546851)) * 180f / Mathf.PI;
	}

	public float CalculatePixelFromLongitude(float lon)
	{
		// Linear mapping of 360 degrees onto 16384 pixels, so longitude -180 gives 0 and longitude
		// 0 gives 8192.
		return (180f + lon) / 360f * 16384f;
	}

	public float CalculateLongitudeFromPixel(float y)
	{
		return -180f + y / 16384f * 360f;
	}

	public void Init()
	{
		PartTerrainSD = PartGOSD.GetComponent<Terrain>();
		PartTerrainDataSD = PartTerrainSD.terrainData;
		// The vertical size scales stored heights, so a sample of 0.32 in Data stands about 3139
		// units high.
		PartTerrainDataSD.size = new Vector3(TerrainManager.LongitudeWidth, 9809.596f, TerrainManager.LatitudeHeight);
		PartTerrainSD.basemapDistance = 50000f;
		// This rebuilds splatsw, so tile offsets set earlier are gone until the next Step1 or
		// RefreshTerrainSize.
		InitTexturesPolar();
	}

	public void Init(RW_TerrainManagerPolar TerrainManager)
	{
		this.TerrainManager = TerrainManager;
		Init();
	}

	private void InitTexturesPolar()
	{
		splatTextures[0] = (Texture2D)BundleCache.LoadFromResourcesOrBundle("rworld/textures", "artic", "scene6resources");
		splatTextures[1] = (Texture2D)BundleCache.LoadFromResourcesOrBundle("rworld/textures", "artic_forest", "scene6resources");
		splatTextures[2] = (Texture2D)BundleCache.LoadFromResourcesOrBundle("rworld/textures", "peak", "scene6resources");
		splatTextures[3] = (Texture2D)BundleCache.LoadFromResourcesOrBundle("rworld/textures", "artic_city", "scene6resources");
		splatTextures[4] = (Texture2D)BundleCache.LoadFromResourcesOrBundle("rworld/textures", "water", "scene6resources");
		// Layer order matters because Step3 writes weights by index, and its five-layer alphamap
		// must match these five prototypes.
		splatsw = new SplatPrototype[5];
		splatsw[0] = new SplatPrototype();
		splatsw[0].texture = splatTextures[1];
		splatsw[0].tileSize = new Vector2(5000f, 5000f);
		splatsw[1] = new SplatPrototype();
		splatsw[1].texture = splatTextures[2];
		splatsw[1].tileSize = new Vector2(3000f, 3000f);
		splatsw[2] = new SplatPrototype();
		splatsw[2].texture = splatTextures[1];
		splatsw[2].tileSize = new Vector2(5000f, 5000f);
		splatsw[3] = new SplatPrototype();
		splatsw[3].texture = splatTextures[1];
		splatsw[3].tileSize = new Vector2(cityTiling, cityTiling);
		splatsw[4] = new SplatPrototype();
		splatsw[4].texture = splatTextures[4];
		splatsw[4].tileSize = new Vector2(3000f, 3000f);
	}

	public void InitTerrain()
	{
		Init();
		ValidData = false;
		// Clouds are respawned only above quality level 1; at lower levels the existing cloud
		// children stay.
		if (QualitySet.GlobalLevel > 1)
		{
			foreach (Transform cloudsTransform in CloudsTransform)
			{
				// Destroy is deferred to the end of the frame, so removing children while
				// iterating the transform does not disturb the loop.
				UnityEngine.Object.Destroy(cloudsTransform.gameObject);
			}
			// The count scales with cloud density, for example density 0.5 gives 10 to 14.
			int count = UnityEngine.Random.Range(Mathf.RoundToInt(RW_WeatherSet.instance.CloudsDensity * 20f), Mathf.RoundToInt(RW_WeatherSet.instance.CloudsDensity * 30f));
			for (int i = 0; i < count; i++)
			{
				// Each cloud lands at a random point over the part's footprint, 3200 units above
				// CloudsTransform.
				float x = UnityEngine.Random.Range(0f, 1f) * TerrainManager.LongitudeWidth;
				float z = UnityEngine.Random.Range(0f, 1f) * TerrainManager.LatitudeHeight;
				GameObject cloud = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(QualitySet.cloudResource), CloudsTransform.position + new Vector3(x, 3200f, z), Quaternion.identity);
				cloud.transform.parent = CloudsTransform;
			}
		}
	}

	public void LoadTerrain(int offsetx, int offsety, float delay)
	{
		StartCoroutine(loadTerrain(offsetx, offsety, delay));
	}

	private IEnumerator loadTerrain(int offsetx, int offsety, float delay)
	{
		// The part is hidden and ValidData cleared first, so nothing reads a half-built terrain
		// during the waits.
		ValidData = false;
		PartGOSD.SetActive(value: false);
		if (PartGOHD != null)
		{
			PartGOHD.SetActive(value: false);
		}
		foreach (Transform element in Elements)
		{
			// The element is removed from the world manager's list before it is destroyed, so that
			// list holds no destroyed objects.
			RW_WorldManager.instance.InstantiatedElements.Remove(element.gameObject);
			UnityEngine.Object.Destroy(element.gameObject);
		}
		yield return new WaitForSeconds(delay);
		LoadTerrainStep1(offsetx, offsety);
		// The 0.1 second pauses put the height upload and the alphamap painting on separate
		// frames; the order must stay, since Step3 needs the layers set by Step2.
		yield return new WaitForSeconds(0.1f);
		LoadTerrainStep2();
		yield return new WaitForSeconds(0.1f);
		LoadTerrainStep3(offsetx, offsety);
	}

	public void LoadTerrain(int offsetx, int offsety)
	{
		// Unlike the coroutine version, PartGOSD stays visible here, and all three steps run in
		// the calling frame.
		if (PartGOHD != null)
		{
			PartGOHD.SetActive(value: false);
		}
		foreach (Transform element in Elements)
		{
			RW_WorldManager.instance.InstantiatedElements.Remove(element.gameObject);
			UnityEngine.Object.Destroy(element.gameObject);
		}
		LoadTerrainStep1(offsetx, offsety);
		LoadTerrainStep2();
		LoadTerrainStep3(offsetx, offsety);
		Debug.Log("LoadTerrain " + base.name);
	}

	public void RefreshTerrainSize(int offsetx, int offsety)
	{
		// This writes through PartTerrain, so Step2 must have run at least once before the call.
		PartTerrain.terrainData.size = new Vector3(TerrainManager.LongitudeWidth, 9809.596f, TerrainManager.LatitudeHeight);
		// Mathf.Repeat wraps each offset into the tile size. With LongitudeWidth 1000 and offsetx
		// + pxoffsetx = 7, 7000 wraps to 2000, so the texture lines up with the neighbouring part.
		splatsw[0].tileOffset = new Vector2(Mathf.Repeat(TerrainManager.LongitudeWidth * (offsetx + TerrainManager.pxoffsetx), 5000f), Mathf.Repeat(TerrainManager.LatitudeHeight * (offsety + TerrainManager.pxoffsety), 5000f));
		splatsw[1].tileOffset = new Vector2(Mathf.Repeat(TerrainManager.LongitudeWidth * (offsetx + TerrainManager.pxoffsetx), 3000f), Mathf.Repeat(TerrainManager.LatitudeHeight * (offsety + TerrainManager.pxoffsety), 3000f));
		PartTerrainDataSD.splatPrototypes = splatsw;
		PartTerrain = PartTerrainSD;
	}

	public void LoadTerrainStep1(int offsetx, int offsety)
	{
		for (int i = 0; i < 65; i++)
		{
			for (int j = 0; j < 65; j++)
			{
				// Row j, column i of the flat 65-wide noise table; a noise value of 0.4 gives 0.12
				// + 0.2 = 0.32.
				Data[j, i] = 0.12f + TerrainManager.Noise[i + j * 65] * 0.5f;
			}
		}
		splatsw[0].tileOffset = new Vector2(Mathf.Repeat(TerrainManager.LongitudeWidth * (offsetx + TerrainManager.pxoffsetx), 5000f), Mathf.Repeat(TerrainManager.LatitudeHeight * (offsety + TerrainManager.pxoffsety), 5000f));
		splatsw[1].tileOffset = new Vector2(Mathf.Repeat(TerrainManager.LongitudeWidth * (offsetx + TerrainManager.pxoffsetx), 3000f), Mathf.Repeat(TerrainManager.LatitudeHeight * (offsety + TerrainManager.pxoffsety), 3000f));
	}

	public void LoadTerrainStep2()
	{
		PartTerrainDataSD.SetHeights(0, 0, Data);
		PartTerrainDataSD.splatPrototypes = splatsw;
		PartGOSD.SetActive(value: true);
		PartTerrain = PartTerrainSD;
		// ValidData turns true only here, after both heights and layers are on the terrain.
		ValidData = true;
	}

	public string terrainName(int offsetx, int offsety, int splatNumber)
	{
		// Each part spans 16 world pixels, so with the two start values summing to 100 and offsetx
		// 2, the x field is 132.
		return string.Format("terraindata_{0}_{1}_sp{2}", RW_WorldManager.instance.PxAbsQuadroStartX + TerrainManager.PxStartX + offsetx * 16, RW_WorldManager.instance.PxAbsQuadroStartY + TerrainManager.PxStartY + offsety * 16, splatNumber);
	}

	public void LoadTerrainStep3(int offsetx, int offsety)
	{
		// The third dimension must equal the splat prototype count, or SetAlphamaps rejects the
		// array.
		float[,,] alphamaps = new float[PartTerrainDataSD.alphamapWidth, PartTerrainDataSD.alphamapHeight, 5];
		for (int i = 0; i < PartTerrainDataSD.alphamapHeight; i++)
		{
			for (int j = 0; j < PartTerrainDataSD.alphamapWidth; j++)
			{
				float normX = (j + 0.5f) / 64f;
				float normZ = (i + 0.5f) / 64f;
				_ = PartTerrainDataSD.GetInterpolatedHeight(normZ, normX) - 1130f;
				alphamaps[j, i, 0] = 0f;
				// Every texel gets full weight on layer 1 and none on the others, so the whole
				// part shows that layer.
				alphamaps[j, i, 1] = 1f;
				alphamaps[j, i, 2] = 0f;
				alphamaps[j, i, 3] = 0f;
				alphamaps[j, i, 4] = 0f;
			}
		}
		// If the terrain has fewer layers than the alphamap, Step2 reapplies splatsw, and the
		// heights too, before painting.
		if (PartTerrainDataSD.splatPrototypes.Length < alphamaps.GetLength(2))
		{
			LoadTerrainStep2();
		}
		PartTerrainDataSD.SetAlphamaps(0, 0, alphamaps);
	}

	public void DestroyTerrainElements()
	{
		foreach (Transform element in Elements)
		{
			RW_WorldManager.instance.InstantiatedElements.Remove(element.gameObject);
			UnityEngine.Object.Destroy(element.gameObject);
		}
	}

	public void RefreshTerrainElements(int offsetx, int offsety)
	{
	}

	public void CalculateData(float[] noiseData, float pxstartx, float pxstarty)
	{
		HasWater = false;
		for (int i = 0; i < 65; i++)
		{
			for (int j = 0; j < 65; j++)
			{
				// Sixty-five samples span 16 pixels from pxstartx, pxstarty and are divided by 512
				// to form UVs. For example, pxstartx 32 with j 64 samples u = 48 / 512 = 0.09375.
				ColorData[i, j] = RW_WorldManager.instance.World.GetPixelBilinear((pxstartx + j / 64f * 16f) / 512f, (pxstarty + i / 64f * 16f) / 512f);
				Data[i, j] = ColorData[i, j].r;
				// Zero green means land, so noise is added in proportion to the red height and
				// damped by blue; non-zero green marks water, which keeps the plain red height and
				// sets HasWater.
				if (ColorData[i, j].g == 0f)
				{
					Data[i, j] += noiseData[j + i * 65] * ColorData[i, j].r * (1f - ColorData[i, j].b);
				}
				else
				{
					HasWater = true;
				}
			}
		}
	}
}
