using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Weather state for one place and time; the solar zenith is cached when the date is set, for the
/// day and night icon choice.
/// </summary>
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
	/// Upper bound in m/s for wind built from settings or at random.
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
		// Rough time zone from longitude in 15-degree bands, truncated toward zero; for example
		// longitude 37 gives +2.
		int num = (int)Longitude / 15;
		TimeUTC = _TimeLocal - (float)num;
		WeatherType = _WeatherType;
		CloudType = _CloudType;
		CloudsBase = _CloudsBase;
		Wind = _Wind;
		WindDirection = _WindDirection;
		WeatherTemplate = _WeatherTemplate;
		// Gusts grow with wind: 12 m/s gives a duration of 2.5 and a strength of 0.08.
		WindDuration = 0.5f + Wind / 6f;
		WindStrenght = 0.02f + Wind / 200f;
		// Date must carry the UTC time before the zenith is computed, or the day and night state
		// is wrong.
		Date = Date.AddHours(TimeUTC);
		initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(Latitude, Longitude, Date);
	}

	public RW_Weather(float _TimeLocal, RW_WeatherType _WeatherType, RW_CloudType _CloudType, float _CloudsBase, float _Wind, float _WindDirection, string AirportIdent, int _WeatherTemplate)
	{
		RW_Airport airport = RW_Main.getAirport(AirportIdent);
		Latitude = airport.Latitude;
		Longitude = airport.Longitude;
		Date = new DateTime(2015, 5, 1, 0, 0, 0);
		int num = (int)Longitude / 15;
		TimeUTC = _TimeLocal - (float)num;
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
		Latitude = 45f;
		Longitude = 0f;
		Date = Date.AddHours(TimeUTC);
		initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(Latitude, Longitude, Date);
	}

	public RW_Weather(float latitude, float longitude, string metar)
	{
		Latitude = latitude;
		Longitude = longitude;
		// Drops the first token, the station ID, keeping the leading space.
		Metar = metar.Substring(metar.IndexOf(' '));
		Date = DateTime.UtcNow;
		initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(Latitude, Longitude, Date);
		var enumerable = (from x in metar.Split(' ')
			select new
			{
				code = x
			}).ToList();
		enumerable.RemoveAt(0);
		// Anonymous types compare by value, so this removes the first "AUTO" token.
		enumerable.Remove(new { code = "AUTO" });
		CloudType = RW_CloudType.None;
		WeatherType = RW_WeatherType.Clear;
		CloudsBase = 0f;
		Wind = 0f;
		WindDirection = 0f;
		WindDuration = 0f;
		WindStrenght = 0f;
		foreach (var item in enumerable)
		{
			float result = 0f;
			RW_CloudType rW_CloudType = RW_CloudType.None;
			if (item.code == "CAVOK")
			{
				rW_CloudType = RW_CloudType.None;
				result = 3000f;
			}
			else if (item.code.Length >= 3 && item.code.Substring(0, 3) == "FEW")
			{
				rW_CloudType = RW_CloudType.Few;
				if (item.code.Length >= 6 && float.TryParse(item.code.Substring(3, 3), out result))
				{
					// Cloud heights are in hundreds of feet; 30.48 converts them to metres, so
					// FEW025 gives 762.
					result *= 30.48f;
				}
			}
			else if (item.code.Length >= 3 && item.code.Substring(0, 3) == "SCT")
			{
				rW_CloudType = RW_CloudType.Scattered;
				if (item.code.Length >= 6 && float.TryParse(item.code.Substring(3, 3), out result))
				{
					result *= 30.48f;
				}
			}
			else if (item.code.Length >= 3 && item.code.Substring(0, 3) == "BKN")
			{
				rW_CloudType = RW_CloudType.Broken;
				if (item.code.Length >= 6 && float.TryParse(item.code.Substring(3, 3), out result))
				{
					result *= 30.48f;
				}
			}
			else if (item.code.Length >= 3 && item.code.Substring(0, 3) == "OVC")
			{
				rW_CloudType = RW_CloudType.Overcast;
				if (item.code.Length >= 6 && float.TryParse(item.code.Substring(3, 3), out result))
				{
					result *= 30.48f;
				}
			}
			// The highest reported layer wins, and its type becomes the cloud type.
			if (result > CloudsBase)
			{
				CloudsBase = result;
				CloudType = rW_CloudType;
			}
			// Wind groups have at least 7 characters, such as 27010KT, so shorter tokens are
			// skipped.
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
				// Only a two-digit speed is read; gust parts are ignored.
				if (!float.TryParse(item.code.Substring(3, 2), out Wind))
				{
					Wind = UnityEngine.Random.Range(0f, 10f);
				}
				else if (item.code.Contains("KT"))
				{
					// Knots are converted to m/s; MPS values stay as they are.
					Wind *= 0.5144445f;
				}
			}
		}
		// No layer or CAVOK found means the cloud base defaults to 3000 m.
		if (CloudsBase == 0f)
		{
			CloudsBase = 3000f;
		}
		// Only weather groups, an optional intensity sign and two-letter codes such as -SHRA, are
		// searched, so words like TEMPO or NOSIG match no code.
		var weatherGroups = enumerable.Where(x => Regex.IsMatch(x.code, "^[-+]?([A-Z]{2})+$")).ToList();
		// The passes run in order so a later match overrides: fog, then rain or snow, then storm.
		foreach (var item2 in weatherGroups)
		{
			if (item2.code.Contains("BR") || item2.code.Contains("FG") || item2.code.Contains("FU") || item2.code.Contains("VA") || item2.code.Contains("SA") || item2.code.Contains("HZ") || item2.code.Contains("PO") || item2.code.Contains("SS") || item2.code.Contains("DS") || item2.code.Contains("DU"))
			{
				WeatherType = RW_WeatherType.Fog;
			}
		}
		foreach (var item3 in weatherGroups)
		{
			if (item3.code.Contains("DZ") || item3.code.Contains("RA"))
			{
				// Precipitation under overcast counts as a storm; this depends on CloudType having
				// already been set by the first loop.
				if (CloudType == RW_CloudType.Overcast)
				{
					WeatherType = RW_WeatherType.Storm;
				}
				else
				{
					WeatherType = RW_WeatherType.Rain;
				}
			}
			if (item3.code.Contains("SN") || item3.code.Contains("SG") || item3.code.Contains("PL") || item3.code.Contains("GR") || item3.code.Contains("GS") || item3.code.Contains("IC"))
			{
				WeatherType = RW_WeatherType.Snow;
			}
		}
		foreach (var item4 in weatherGroups)
		{
			if (item4.code.Contains("SH") || item4.code.Contains("TS") || item4.code.Contains("FC") || item4.code.Contains("SQ"))
			{
				WeatherType = RW_WeatherType.Storm;
			}
		}
		// The min and max are equal, so the duration is effectively fixed.
		float num = 0.5f + Wind / 6f;
		float num2 = 0.5f + Wind / 6f;
		float min = 0.015f + Wind / 200f;
		float num3 = 0.025f + Wind / 200f;
		WindDuration = UnityEngine.Random.Range(num, num2);
		WindStrenght = UnityEngine.Random.Range(min, num3);
		if (WeatherType == RW_WeatherType.Storm)
		{
			WindDuration *= 2f;
			WindStrenght *= 2f;
		}
	}

	public RW_Weather Clone()
	{
		RW_Weather rW_Weather = new RW_Weather();
		rW_Weather.TimeUTC = TimeUTC;
		rW_Weather.WeatherType = WeatherType;
		rW_Weather.CloudType = CloudType;
		rW_Weather.CloudsBase = CloudsBase;
		rW_Weather.Wind = Wind;
		rW_Weather.WindDirection = WindDirection;
		rW_Weather.WindDuration = WindDuration;
		rW_Weather.WindStrenght = WindStrenght;
		rW_Weather.Latitude = Latitude;
		rW_Weather.Longitude = Longitude;
		rW_Weather.Date = Date;
		// The zenith is recomputed from the copied date rather than copied directly.
		rW_Weather.initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(rW_Weather.Latitude, rW_Weather.Longitude, rW_Weather.Date);
		return rW_Weather;
	}

	public void UpdateDateTimeTo(DateTime _date)
	{
		Date = _date;
		initialSolarZenith = RW_SolarZenith.ComputeSolarZenith(Latitude, Longitude, Date);
	}

	public static RW_Weather GetFromSettings()
	{
		float time = PlayerPrefs.GetFloat("weathertime", 0.5f);
		float wind = PlayerPrefs.GetFloat("weatherwind", 0.2f) * MAX_WIND;
		float windDirection = UnityEngine.Random.Range(0f, 360f);
		// Slider values in 0..1 are mapped to enum indices 0..4.
		int cloudType = Mathf.RoundToInt(PlayerPrefs.GetFloat("weatherclouds", 0.2f) * 4f);
		int weatherType = Mathf.RoundToInt(PlayerPrefs.GetFloat("weathertype", 0f) * 4f);
		return new RW_Weather(time * 24f, (RW_WeatherType)weatherType, (RW_CloudType)cloudType, 4000f, wind, windDirection);
	}

	public static RW_Weather GetRandom()
	{
		// Multiplying three uniform values favours calm wind; the expected value is 30/8.
		float num = UnityEngine.Random.Range(0f, 1f) * UnityEngine.Random.Range(0f, 1f) * UnityEngine.Random.Range(0f, 1f) * MAX_WIND;
		float windDirection = UnityEngine.Random.Range(0f, 360f);
		int num2 = (int)(UnityEngine.Random.Range(0f, 1f) * UnityEngine.Random.Range(0f, 1f) * 4f);
		int num3 = (int)(UnityEngine.Random.Range(0f, 1f) * UnityEngine.Random.Range(0f, 1f) * 4f);
		// Weather types of 2 or higher force cloud type 4.
		if (num2 >= 2)
		{
			num3 = 4;
		}
		return new RW_Weather(UnityEngine.Random.Range(0f, 24f), (RW_WeatherType)num2, (RW_CloudType)num3, 4000f, num, windDirection);
	}

	public string getMeteoIconPrefix(bool current)
	{
		string result = "day";
		// Live sky data is used only for the current icon; otherwise the cached zenith decides.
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
		string text = getMeteoIconPrefix(current);
		switch (WeatherType)
		{
		case RW_WeatherType.Rain:
			text += "_rain";
			break;
		case RW_WeatherType.Storm:
			text += "_storm";
			break;
		case RW_WeatherType.Snow:
			text += "_snow";
			break;
		case RW_WeatherType.Fog:
			if (CloudType == RW_CloudType.None || CloudType == RW_CloudType.Few)
			{
				text += "_fog";
			}
			else
			{
				text += "_clouds_fog";
			}
			break;
		default:
			switch (CloudType)
			{
			case RW_CloudType.Scattered:
				text += "_clouds";
				break;
			case RW_CloudType.Broken:
			case RW_CloudType.Overcast:
				text += "_clouds2";
				break;
			}
			break;
		}
		return text;
	}

	public string getWeatherDescription()
	{
		string arg = "NORMAL";
		switch (WeatherType)
		{
		case RW_WeatherType.Rain:
		case RW_WeatherType.Storm:
			arg = "RAIN";
			break;
		case RW_WeatherType.Snow:
			arg = "SNOW";
			break;
		case RW_WeatherType.Fog:
			arg = "FOG";
			break;
		default:
			switch (CloudType)
			{
			case RW_CloudType.Scattered:
			case RW_CloudType.Broken:
			case RW_CloudType.Overcast:
				arg = "CLOUDS";
				break;
			}
			break;
		}
		return Localization.Get("meteo_" + arg);
	}

	public string getMeteoDescription()
	{
		return string.Format("{0:HH:mm} UTC", Date) + "\n" + getWeatherDescription();
	}

	public string getMeteoDescriptionWithLocalTime()
	{
		int num = (int)Longitude / 15;
		Debug.Log("FUSO:" + num);
		// Applies the same rough longitude offset as the constructors to turn UTC into local time.
		DateTime dateTime = Date.AddHours(num);
		return string.Format("{0:HH:mm}", dateTime) + "\n" + getWeatherDescription();
	}

	public override string ToString()
	{
		return $"[RW_Weather] {getMeteoDescription()}";
	}
}
