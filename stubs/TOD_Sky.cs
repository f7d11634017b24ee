// Stand-in for the Time of Day asset's TOD_Sky sky renderer (not the real asset): cloud, fog, place and time values, the sun's zenith from RW_SolarZenith.
using System;
using UnityEngine;

public class TOD_CloudParameters
{
	public float Brightness = 1f;

	public float Density;

	public float Sharpness = 1f;
}

public class TOD_AtmosphereParameters
{
	public float Fogginess;
}

public class TOD_WorldParameters
{
	public float Latitude;

	public float Longitude;
}

public class TOD_CycleParameters
{
	public DateTime DateTime = new DateTime(2015, 5, 1, 12, 0, 0);
}

public class TOD_Sky : MonoBehaviour
{
	public static TOD_Sky Instance { get; private set; }

	public TOD_CloudParameters Clouds = new TOD_CloudParameters();

	public TOD_AtmosphereParameters Atmosphere = new TOD_AtmosphereParameters();

	public TOD_WorldParameters World = new TOD_WorldParameters();

	public TOD_CycleParameters Cycle = new TOD_CycleParameters();

	public float SunZenith { get; private set; }

	public bool IsNight
	{
		get { return SunZenith > 90f; }
	}

	public Color CloudColor
	{
		get { return new Color(Clouds.Brightness, Clouds.Brightness, Clouds.Brightness); }
	}

	private void Awake()
	{
		Instance = this;
		UpdateCelestials();
	}

	private void Update()
	{
		UpdateCelestials();
	}

	/// <summary>
	/// Only the sun's zenith is worked out here; the asset's UpdateCelestials also positions the
	/// sun and moon and sets the light directions.
	/// </summary>
	public void UpdateCelestials()
	{
		SunZenith = RW_SolarZenith.ComputeSolarZenith(World.Latitude, World.Longitude, Cycle.DateTime);
	}

	public void ForceInit()
	{
		UpdateCelestials();
	}
}
