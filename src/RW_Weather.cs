/*
 * Holds one weather state at a location, built from explicit values, player settings, a random
 * draw or a METAR report, and turns it into localized descriptions and icon names. Every
 * constructor that sets a position ends by computing the solar zenith for Latitude, Longitude and
 * Date. When no live sky is asked for, the icon prefix uses that zenith to choose day or night.
 * Wind speed feeds the derived WindDuration and WindStrenght, and the METAR path doubles both for
 * storms.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class RW_Weather : RW_Coordinate
{
	public RW_WeatherType WeatherType;

	public RW_CloudType CloudType;

	public DateTime Date = new DateTime(2015, 5, 1, 0, 0, 0);

	public float TimeUTC = 16f;

	public float CloudsBase = 3000f;

	public string Metar = string.Empty;

	public float Wind;

	public float WindDirection;

	public float WindDuration;

	public float WindStrenght;

	public int WeatherTemplate;

	private float initialSolarZenith;

	/// <summary>
	/// Settings and GetRandom scale a 0 to 1 value by this.
	/// </summary>
	public const float MAX_WIND = 30f;

	public RW_Weather()
	{
	}

	public RW_Weather(float _TimeLocal, RW_WeatherType _WeatherType, RW_CloudType _CloudType, float _CloudsBase, float _Wind, float _WindDirection, string AirportIdent, int _WeatherTemplate, DateTime _date)
	{
		RW_Airport airport = RW_Main.getAirport(AirportIdent);
		Latitude = airport.Latitude;
		Longitude = airport.Longitude;
		Date = _date;
		// The time zone is approximated as whole 15-degree bands, and integer division truncates
		// toward zero. Longitude -75 gives -5, so local 10 becomes 15 UTC, while 12.5 gives zone
		// 0.
		int timeZone = (int)Longitude / 15;
		TimeUTC = _TimeLocal - timeZone;
		WeatherType = _WeatherType;
		CloudType = _CloudType;
		CloudsBase = _CloudsBase;
		Wind = _Wind;
		WindDirection = _WindDirection;
		WeatherTemplate = _WeatherTemplate;
		// Wind 6 gives duration 1.5 and strength 0.05.
		WindDuration = 0.5f + Wind / 6f;
		WindStrenght = 0.02f + Wind / 200f;
		// Date is taken as midnight plus TimeUTC hours, so fractional or out-of-range hours roll
		// into the clock time or into the next or previous day.
		Date = Date.AddHours(TimeUTC);
		initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(Latitude, Longitude, Date);
	}

	public RW_Weather(float _TimeLocal, RW_WeatherType _WeatherType, RW_CloudType _CloudType, float _CloudsBase, float _Wind, float _WindDirection, string AirportIdent, int _WeatherTemplate)
	{
		RW_Airport airport = RW_Main.getAirport(AirportIdent);
		Latitude = airport.Latitude;
		Longitude = airport.Longitude;
		Date = new DateTime(2015, 5, 1, 0, 0, 0);
		int timeZone = (int)Longitude / 15;
		TimeUTC = _TimeLocal - timeZone;
		WeatherType = _WeatherType;
		CloudType = _CloudType;
		CloudsBase = _CloudsBase;
		Wind = _Wind;
		WindDirection = _WindDirection;
		WeatherTemplate = _WeatherTemplate;
		WindDuration = 0.5f + Wind / 6f;
		WindStrenght = 0.02f + Wind / 200f;
		Date = Date.AddHours(TimeUTC);
		initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(Latitude, Longitude, Date);
	}

	public RW_Weather(float _TimeUTC, RW_WeatherType _WeatherType, RW_CloudType _CloudType, float _CloudsBase, float _Wind, float _WindDirection)
	{
		TimeUTC = _TimeUTC;
		WeatherType = _WeatherType;
		CloudType = _CloudType;
		CloudsBase = _CloudsBase;
		Wind = _Wind;
		WindDirection = _WindDirection;
		WindDuration = 0.5f + Wind / 6f;
		WindStrenght = 0.02f + Wind / 200f;
		// Without an airport, a fixed position of 45 N, 0 E is used, and Date is the field's
		// default plus TimeUTC.
		Latitude = 45f;
		Longitude = 0f;
		Date = Date.AddHours(TimeUTC);
		initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(Latitude, Longitude, Date);
	}

	public RW_Weather(float latitude, float longitude, string metar)
	{
		Latitude = latitude;
		Longitude = longitude;
		// Metar keeps the report from its first space on, leading space included, so the first
		// token is dropped.
		Metar = metar.Substring(metar.IndexOf(' '));
		Date = DateTime.UtcNow;
		initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(Latitude, Longitude, Date);
		var codes = (from x in metar.Split(' ')
			select new
			{
				code = x
			}).ToList();
		// The first token is dropped here too. Anonymous types compare by value, so Remove deletes
		// the first AUTO token.
		codes.RemoveAt(0);
		codes.Remove(new { code = "AUTO" });
		CloudType = RW_CloudType.None;
		WeatherType = RW_WeatherType.Clear;
		CloudsBase = 0f;
		Wind = 0f;
		WindDirection = 0f;
		WindDuration = 0f;
		WindStrenght = 0f;
		// Cloud groups give heights in hundreds of feet, turned into metres by 30.48, and the
		// highest layer wins: FEW020 SCT040 yields 1219.2 and Scattered. CAVOK counts as a 3000
		// layer with no clouds.
		foreach (var item in codes)
		{
			float height = 0f;
			RW_CloudType cloudType = RW_CloudType.None;
			if (item.code == "CAVOK")
			{
				cloudType = RW_CloudType.None;
				height = 3000f;
			}
			else if (item.code.Length >= 3 && item.code.Substring(0, 3) == "FEW")
			{
				cloudType = RW_CloudType.Few;
				// A failed TryParse sets height to 0, so a group without a readable three-digit
				// height never replaces the current base.
				if (item.code.Length >= 6 && float.TryParse(item.code.Substring(3, 3), out height))
				{
					height *= 30.48f;
				}
			}
			else if (item.code.Length >= 3 && item.code.Substring(0, 3) == "SCT")
			{
				cloudType = RW_CloudType.Scattered;
				if (item.code.Length >= 6 && float.TryParse(item.code.Substring(3, 3), out height))
				{
					height *= 30.48f;
				}
			}
			else if (item.code.Length >= 3 && item.code.Substring(0, 3) == "BKN")
			{
				cloudType = RW_CloudType.Broken;
				if (item.code.Length >= 6 && float.TryParse(item.code.Substring(3, 3), out height))
				{
					height *= 30.48f;
				}
			}
			else if (item.code.Length >= 3 && item.code.Substring(0, 3) == "OVC")
			{
				cloudType = RW_CloudType.Overcast;
				if (item.code.Length >= 6 && float.TryParse(item.code.Substring(3, 3), out height))
				{
					height *= 30.48f;
				}
			}
			if (height > CloudsBase)
			{
				CloudsBase = height;
				CloudType = cloudType;
			}
			// Wind groups need at least seven characters, such as 24015KT: three digits of
			// direction, then two of speed.
			if (item.code.Length <= 6)
			{
				continue;
			}
			if (item.code.Substring(item.code.Length - 2, 2) == "KT" || item.code.Substring(item.code.Length - 3, 3) == "MPS")
			{
				if (item.code.Substring(0, 3) == "VRB")
				{
					WindDirection = UnityEngine.Random.Range(0f, 359f);
				}
				else if (!float.TryParse(item.code.Substring(0, 3), out WindDirection))
				{
					WindDirection = UnityEngine.Random.Range(0f, 359f);
				}
				// For 24015KT, 15 knots becomes 7.72 metres per second, while MPS values are kept
				// as read; an unreadable speed falls back to a random 0 to 10.
				if (!float.TryParse(item.code.Substring(3, 2), out Wind))
				{
					Wind = UnityEngine.Random.Range(0f, 10f);
				}
				else if (item.code.Contains("KT"))
				{
					Wind *= 0.5144445f;
				}
			}
		}
		// With no cloud group found, the base defaults to 3000.
		if (CloudsBase == 0f)
		{
			CloudsBase = 3000f;
		}
		// Only weather groups, an optional intensity sign and two-letter codes such as -SHRA, are
		// searched, so words like TEMPO or NOSIG match no code.
		var weatherGroups = codes.Where(x => Regex.IsMatch(x.code, "^[-+]?([A-Z]{2})+$")).ToList();
		// Three passes give a fixed precedence. Obscuration sets Fog, precipitation overrides it
		// with Rain, Storm or Snow, and showers, thunder, funnel clouds or squalls override all of
		// these with Storm.
		foreach (var item in weatherGroups)
		{
			if (item.code.Contains("BR") || item.code.Contains("FG") || item.code.Contains("FU") || item.code.Contains("VA") || item.code.Contains("SA") || item.code.Contains("HZ") || item.code.Contains("PO") || item.code.Contains("SS") || item.code.Contains("DS") || item.code.Contains("DU"))
			{
				WeatherType = RW_WeatherType.Fog;
			}
		}
		foreach (var item in weatherGroups)
		{
			if (item.code.Contains("DZ") || item.code.Contains("RA"))
			{
				// Drizzle or rain under an overcast top layer counts as a storm.
				if (CloudType == RW_CloudType.Overcast)
				{
					WeatherType = RW_WeatherType.Storm;
				}
				else
				{
					WeatherType = RW_WeatherType.Rain;
				}
			}
			if (item.code.Contains("SN") || item.code.Contains("SG") || item.code.Contains("PL") || item.code.Contains("GR") || item.code.Contains("GS") || item.code.Contains("IC"))
			{
				WeatherType = RW_WeatherType.Snow;
			}
		}
		foreach (var item in weatherGroups)
		{
			if (item.code.Contains("SH") || item.code.Contains("TS") || item.code.Contains("FC") || item.code.Contains("SQ"))
			{
				WeatherType = RW_WeatherType.Storm;
			}
		}
		// The duration bounds are equal, so WindDuration is exactly 0.5 + Wind / 6, while strength
		// varies within 0.01 around 0.02 + Wind / 200.
		float minDuration = 0.5f + Wind / 6f;
		float maxDuration = 0.5f + Wind / 6f;
		float minStrength = 0.015f + Wind / 200f;
		float maxStrength = 0.025f + Wind / 200f;
		WindDuration = UnityEngine.Random.Range(minDuration, maxDuration);
		WindStrenght = UnityEngine.Random.Range(minStrength, maxStrength);
		if (WeatherType == RW_WeatherType.Storm)
		{
			WindDuration *= 2f;
			WindStrenght *= 2f;
		}
	}

	public RW_Weather Clone()
	{
		// Metar and WeatherTemplate are not copied and keep the parameterless constructor's
		// values; the zenith is recomputed from the copied position and date.
		RW_Weather clone = new RW_Weather();
		clone.TimeUTC = TimeUTC;
		clone.WeatherType = WeatherType;
		clone.CloudType = CloudType;
		clone.CloudsBase = CloudsBase;
		clone.Wind = Wind;
		clone.WindDirection = WindDirection;
		clone.WindDuration = WindDuration;
		clone.WindStrenght = WindStrenght;
		clone.Latitude = Latitude;
		clone.Longitude = Longitude;
		clone.Date = Date;
		clone.initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(clone.Latitude, clone.Longitude, clone.Date);
		return clone;
	}

	public void UpdateDateTimeTo(DateTime _date)
	{
		Date = _date;
		initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(Latitude, Longitude, Date);
	}

	public static RW_Weather GetFromSettings()
	{
		// Settings are stored as 0 to 1 fractions. Time scales to hours taken as UTC, wind scales
		// by MAX_WIND, and cloud and weather types round to values 0 to 4; the defaults give 12
		// UTC and wind 6.
		float time = PlayerPrefs.GetFloat("weathertime", 0.5f);
		float wind = PlayerPrefs.GetFloat("weatherwind", 0.2f) * MAX_WIND;
		float windDirection = UnityEngine.Random.Range(0f, 360f);
		int cloudType = Mathf.RoundToInt(PlayerPrefs.GetFloat("weatherclouds", 0.2f) * 4f);
		int weatherType = Mathf.RoundToInt(PlayerPrefs.GetFloat("weathertype", 0f) * 4f);
		return new RW_Weather(time * 24f, (RW_WeatherType)weatherType, (RW_CloudType)cloudType, 4000f, wind, windDirection);
	}

	public static RW_Weather GetRandom()
	{
		// Multiplying three uniform draws skews wind toward calm; the mean is one eighth of
		// MAX_WIND, 3.75.
		float wind = UnityEngine.Random.Range(0f, 1f) * UnityEngine.Random.Range(0f, 1f) * UnityEngine.Random.Range(0f, 1f) * MAX_WIND;
		float windDirection = UnityEngine.Random.Range(0f, 360f);
		int weatherType = (int)(UnityEngine.Random.Range(0f, 1f) * UnityEngine.Random.Range(0f, 1f) * 4f);
		int cloudType = (int)(UnityEngine.Random.Range(0f, 1f) * UnityEngine.Random.Range(0f, 1f) * 4f);
		// Weather values of 2 and above force cloud value 4.
		if (weatherType >= 2)
		{
			cloudType = 4;
		}
		return new RW_Weather(UnityEngine.Random.Range(0f, 24f), (RW_WeatherType)weatherType, (RW_CloudType)cloudType, 4000f, wind, windDirection);
	}

	public string getMeteoIconPrefix(bool current)
	{
		string result = "day";
		// A live sky is consulted only for the current icon; otherwise the zenith stored at
		// construction or by UpdateDateTimeTo decides. A zenith above 90 degrees means the sun is
		// below the horizon.
		if (TOD_Sky.Instance != null && current)
		{
			if (TOD_Sky.Instance.SunZenith > 90f)
			{
				result = "night";
			}
		}
		else if (initialSolarZenith > 90f)
		{
			result = "night";
		}
		return result;
	}

	public string getCurrentMeteoIcon()
	{
		return meteoIcon(current: true);
	}

	public string getMeteoIcon()
	{
		return meteoIcon(current: false);
	}

	public string meteoIcon(bool current)
	{
		string icon = getMeteoIconPrefix(current);
		// Fog with Broken clouds at night gives night_clouds_fog, while a type outside the four
		// cases with Few clouds stays just day or night.
		switch (WeatherType)
		{
		case RW_WeatherType.Rain:
			icon += "_rain";
			break;
		case RW_WeatherType.Storm:
			icon += "_storm";
			break;
		case RW_WeatherType.Snow:
			icon += "_snow";
			break;
		case RW_WeatherType.Fog:
			if (CloudType == RW_CloudType.None || CloudType == RW_CloudType.Few)
			{
				icon += "_fog";
			}
			else
			{
				icon += "_clouds_fog";
			}
			break;
		default:
			switch (CloudType)
			{
			case RW_CloudType.Scattered:
				icon += "_clouds";
				break;
			case RW_CloudType.Broken:
			case RW_CloudType.Overcast:
				icon += "_clouds2";
				break;
			}
			break;
		}
		return icon;
	}

	public string getWeatherDescription()
	{
		// Rain and Storm share one text, and the key gets the meteo_ prefix for the localization
		// lookup.
		string key = "NORMAL";
		switch (WeatherType)
		{
		case RW_WeatherType.Rain:
		case RW_WeatherType.Storm:
			key = "RAIN";
			break;
		case RW_WeatherType.Snow:
			key = "SNOW";
			break;
		case RW_WeatherType.Fog:
			key = "FOG";
			break;
		default:
			switch (CloudType)
			{
			case RW_CloudType.Scattered:
			case RW_CloudType.Broken:
			case RW_CloudType.Overcast:
				key = "CLOUDS";
				break;
			}
			break;
		}
		return Localization.Get("meteo_" + key);
	}

	public string getMeteoDescription()
	{
		return string.Format("{0:HH:mm} UTC", Date) + "\n" + getWeatherDescription();
	}

	public string getMeteoDescriptionWithLocalTime()
	{
		// The same 15-degree band estimate as the constructors, applied in reverse to turn Date
		// back into local time.
		int timeZone = (int)Longitude / 15;
		Debug.Log("FUSO:" + timeZone);
		DateTime dateTime = Date.AddHours(timeZone);
		return string.Format("{0:HH:mm}", dateTime) + "\n" + getWeatherDescription();
	}

	public override string ToString()
	{
		return $"[RW_Weather] {getMeteoDescription()}";
	}
}
