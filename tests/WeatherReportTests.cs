/*
 * Checks how RW_Weather reads METAR strings, builds airport reports with local time and sun
 * position, loads from player settings, clones and randomises. It also checks the solar zenith
 * helper and the legacy _OLD_ChallengerWeatherCondition. Descriptions are compared as English
 * text, so the constructor fixes the localisation language.
 */
using System;
using UnityEngine;
using Xunit;

public class WeatherReportTests
{
	public WeatherReportTests()
	{
		EngineHost.Reset();
		Localization.language = "english";
	}

	[Theory]
	[InlineData("VRMM 27010KT 9999 FEW025 SCT040", RW_WeatherType.Clear, RW_CloudType.Scattered, 1219.2f, 5.144445f, 270f)]
	[InlineData("UUEE AUTO 05005MPS 0800 FG OVC002", RW_WeatherType.Fog, RW_CloudType.Overcast, 60.96f, 5f, 50f)]
	[InlineData("LIRF 18012KT -RA BKN010", RW_WeatherType.Rain, RW_CloudType.Broken, 304.8f, 6.173334f, 180f)]
	[InlineData("LIRF 18012KT -DZ OVC010", RW_WeatherType.Storm, RW_CloudType.Overcast, 304.8f, 6.173334f, 180f)]
	[InlineData("LIMC 36003KT -SN SCT015", RW_WeatherType.Snow, RW_CloudType.Scattered, 457.2f, 1.543333f, 360f)]
	[InlineData("KJFK 20020KT TSRA FEW030", RW_WeatherType.Storm, RW_CloudType.Few, 914.4f, 10.28889f, 200f)]
	[InlineData("EGLL 00000KT CAVOK", RW_WeatherType.Clear, RW_CloudType.None, 3000f, 0f, 0f)]
	[InlineData("EGLL 00000KT CAVOK TEMPO 9000", RW_WeatherType.Clear, RW_CloudType.None, 3000f, 0f, 0f)]
	[InlineData("EGLL VRB03KT 9999", RW_WeatherType.Clear, RW_CloudType.None, 3000f, 1.543333f, -1f)]
	public void MetarGivesWeatherCloudsAndWind(string metar, RW_WeatherType type, RW_CloudType clouds, float cloudsBase, float wind, float direction)
	{
		RW_Weather weather = new RW_Weather(0f, 0f, metar);
		Assert.Equal((type, clouds), (weather.WeatherType, weather.CloudType));
		Assert.Equal(cloudsBase, weather.CloudsBase, 2);
		Assert.Equal(wind, weather.Wind, 3);
		Assert.InRange(weather.WindDirection, Math.Max(direction, 0f), direction < 0f ? 359f : direction);
	}

	[Theory]
	[InlineData(12f, RW_WeatherType.Clear, RW_CloudType.None, "day", "12:00\nClear sky")]
	[InlineData(23f, RW_WeatherType.Rain, RW_CloudType.Overcast, "night_rain", "23:00\nRain")]
	[InlineData(9f, RW_WeatherType.Fog, RW_CloudType.Broken, "day_clouds_fog", "09:00\nFog")]
	[InlineData(15f, RW_WeatherType.Clear, RW_CloudType.Scattered, "day_clouds", "15:00\nCloudy")]
	[InlineData(3f, RW_WeatherType.Snow, RW_CloudType.Overcast, "night_snow", "03:00\nSnow")]
	public void AirportWeatherUsesItsTimeZoneAndSun(float local, RW_WeatherType type, RW_CloudType clouds, string icon, string description)
	{
		RW_Weather weather = new RW_Weather(local, type, clouds, 1000f, 12f, 90f, "VRMM", 0, new DateTime(2015, 6, 21));
		// Looking up VRMM sets its latitude, and UTC is the local hour minus 4.
		Assert.Equal((4.1918f, local - 4f), (weather.Latitude, weather.TimeUTC));
		Assert.Equal((icon, description), (weather.getMeteoIcon(), weather.getMeteoDescriptionWithLocalTime()));
	}

	[Fact]
	public void SettingsRandomCloneAndNewDate()
	{
		PlayerPrefs.SetFloat("weathertime", 0f);
		PlayerPrefs.SetFloat("weatherwind", 0.5f);
		PlayerPrefs.SetFloat("weatherclouds", 1f);
		PlayerPrefs.SetFloat("weathertype", 0.5f);
		RW_Weather weather = RW_Weather.GetFromSettings();
		// A weather time of 0 reads as night, wind 0.5 gives 15, clouds 1 give Overcast and type
		// 0.5 gives rain.
		Assert.Equal((15f, RW_CloudType.Overcast, "night_rain"), (weather.Wind, weather.CloudType, weather.getMeteoIcon()));
		RW_Weather copy = weather.Clone();
		copy.UpdateDateTimeTo(new DateTime(2015, 5, 1, 12, 0, 0));
		// Changing the clone's date to noon turns its icon to day and leaves the original's icon
		// as night; getMeteoDescription labels the time as UTC.
		Assert.Equal(("day_rain", "12:00 UTC\nRain", "night_rain"), (copy.getMeteoIcon(), copy.getMeteoDescription(), weather.getMeteoIcon()));
		Assert.Equal((weather.WindStrenght, weather.CloudsBase), (copy.WindStrenght, copy.CloudsBase));
		for (int i = 0; i < 200; i++)
		{
			RW_Weather random = RW_Weather.GetRandom();
			Assert.InRange(random.Wind, 0f, RW_Weather.MAX_WIND);
			// Random weather of rain or worse always has overcast clouds, and snow never occurs.
			Assert.True(random.WeatherType < RW_WeatherType.Rain || random.CloudType == RW_CloudType.Overcast);
			Assert.NotEqual(RW_WeatherType.Snow, random.WeatherType);
		}
	}

	[Theory]
	[InlineData(0f, 0f, 3, 20, 12, 2.09f)]
	[InlineData(51.47f, -0.46f, 6, 21, 12, 28.02f)]
	[InlineData(0f, 0f, 3, 20, 0, 177.82f)]
	public void SolarZenithFollowsSunAndPlace(float latitude, float longitude, int month, int day, int hour, float zenith)
	{
		Assert.Equal(zenith, RW_SolarZenith.ComputeSolarZenith(latitude, longitude, new DateTime(2015, month, day, hour, 0, 0)), 1);
	}

	[Theory]
	[InlineData(0.75f, 0.1f, "night", "night_rain", "NIGHT")]
	[InlineData(0.6f, 0.6f, "dawn", "dawn_clouds_fog", "OVERCAST")]
	[InlineData(0.3f, 0.6f, "day", "day_fog", "OVERCAST")]
	[InlineData(0.3f, 0.1f, "dawn", "dawn", "DAWN")]
	public void OldConditionFromSettings(float clouds, float fog, string time, string icon, string weatherSet)
	{
		PlayerPrefs.SetFloat("weatherclouds", clouds);
		PlayerPrefs.SetFloat("weatherfog", fog);
		PlayerPrefs.SetString("weathertime", time);
		PlayerPrefs.SetFloat("weatherwind", 0.5f);
		_OLD_ChallengerWeatherCondition condition = _OLD_ChallengerWeatherCondition.GetFromSettings();
		Assert.Equal((10f, icon, weatherSet), (condition.Wind, condition.getMeteoIcon(), condition.getWeatherSetString()));
	}

	[Fact]
	public void OldRandomConditionKeepsCloudsAndWindWithItsState()
	{
		for (int i = 0; i < 300; i++)
		{
			_OLD_ChallengerWeatherCondition condition = new _OLD_ChallengerWeatherCondition();
			// Clouds are 0.75 exactly when weatherState is nonzero, and wind is either calm or in
			// [5,25).
			Assert.Equal(condition.weatherState != 0, condition.Clouds == 0.75f);
			Assert.True(condition.Wind == 0f || condition.Wind >= 5f && condition.Wind < 25f);
			Assert.StartsWith(condition.hours.ToString().ToLower(), condition.getMeteoIcon());
		}
	}
}
