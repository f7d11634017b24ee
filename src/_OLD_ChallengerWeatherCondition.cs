/*
 * Describes a challenge's weather: time of day, wind, and a weather state whose cloud, fog, rain
 * and snow values init derives. Weather comes from constructor arguments, a random draw, or saved
 * player settings. It also turns that into an icon name and a lighting set name.
 */
using System;
using UnityEngine;

public class _OLD_ChallengerWeatherCondition
{
    public float CloudsHeight = 0.7F;

    public float Wind;

    public float WindDirection;

    public float Clouds;

    public float Fog;

    public bool Storm;

    public bool Rain;

    public bool Snow;

    public int weatherTemplate;

    public WeatherHours hours;

    public WeatherState weatherState;

    public _OLD_ChallengerWeatherCondition(WeatherHours _hours)
    {
        init(_hours, 0, 0, WeatherState.NORMAL, 0);
    }

    public _OLD_ChallengerWeatherCondition(WeatherHours _hours,float _wind, float _windDirection, WeatherState ws)
    {
        init(_hours, _wind, _windDirection, ws,0);
    }

    public _OLD_ChallengerWeatherCondition(WeatherHours _hours, float _wind, float _windDirection, WeatherState ws, int _weatherTemplate)
    {
        init(_hours, _wind, _windDirection, ws, _weatherTemplate);
    }

    /// <summary>
    /// Wind direction is always 0 here.
    /// </summary>
    public _OLD_ChallengerWeatherCondition()
    {
        int _weatherTemplate = 0;
        float _wind = 0;
        float _windDirection = 0;
        WeatherState ws = WeatherState.NORMAL;
        WeatherHours _hours;

        // The two rolls are independent: night is 9%, day is 91% × 29% ≈ 26%, and dawn is the
        // remaining ≈ 65%.
        if (UnityEngine.Random.Range(0, 100) > 90)
            _hours = WeatherHours.NIGHT;
        else if (UnityEngine.Random.Range(0, 100) > 70)
            _hours = WeatherHours.DAY;
        else _hours = WeatherHours.DAWN;

        //Setto il vento
        _wind = 0;
        // Integer Range excludes its maximum, so the bands are 5–9, 10–14 and 15–24. A later hit
        // overrides an earlier one.
        if (UnityEngine.Random.Range(0, 500) > 400) _wind = UnityEngine.Random.Range(5, 10);
        if (UnityEngine.Random.Range(0, 1000) > 900) _wind = UnityEngine.Random.Range(10, 15);
        if (UnityEngine.Random.Range(0, 4000) > 3900) _wind = UnityEngine.Random.Range(15, 25);

        _weatherTemplate = 0;
        ws = WeatherState.NORMAL;
        // Each roll can override the one before it, so a 40% CLOUDS roll replaces any earlier
        // state.
        if (UnityEngine.Random.Range(0, 1000) < 100)
            ws = WeatherState.SNOW;
        if (UnityEngine.Random.Range(0, 1000) < 100)
            ws = WeatherState.FOG;
        if (UnityEngine.Random.Range(0, 1000) < 100)
            ws = WeatherState.CLOUDSANDFOG;

        if (UnityEngine.Random.Range(0, 1000) < 250)
            ws = WeatherState.RAIN;

        if (UnityEngine.Random.Range(0, 1000) < 400)
            ws = WeatherState.CLOUDS;

        // Only a final RAIN state can get a template, with a 99/1000 chance. Range(0,2) yields 0
        // or 1, so the template is 1 or 2.
        if (ws == WeatherState.RAIN && UnityEngine.Random.Range(0, 1000) > 900)
            _weatherTemplate = UnityEngine.Random.Range(0, 2) + 1;

        init(_hours, _wind, _windDirection, ws, _weatherTemplate);
    }

    /// <summary>
    /// Every non-NORMAL state ends with Clouds at 0.75; NORMAL leaves Clouds and Fog at 0.
    /// </summary>
    private void init(WeatherHours _hours,float _wind, float _windDirection, WeatherState ws, int _weatherTemplate)
    {
        hours = _hours;
        WindDirection = _windDirection;
        Wind = _wind;
        weatherTemplate = _weatherTemplate;
        weatherState = ws;

        if (ws == WeatherState.RAIN)
        {
            Rain = true;
            Clouds = .75f;
        }
        if (ws == WeatherState.SNOW)
        {
            Snow = true;
            Fog = 1f;
            Clouds = .75f;
        }
        // CLOUDSANDFOG passes both this block and the next one.
        if (ws == WeatherState.FOG || ws == WeatherState.CLOUDSANDFOG)
        {
            Fog = 3f;
            Clouds = .75f;
        }
        if (ws == WeatherState.CLOUDS || ws == WeatherState.CLOUDSANDFOG)
            Clouds = .75f;
    }

    public enum WeatherHours
    {
        DAWN,
        DAY,
        NIGHT
    };

    public enum WeatherState
    {
        NORMAL,
        RAIN,
        SNOW,
        FOG,
        CLOUDS,
        CLOUDSANDFOG
    };

    /// <summary>
    /// For example, NIGHT with CLOUDSANDFOG gives "night_clouds_fog"; NORMAL adds no suffix.
    /// </summary>
    public string getMeteoIcon()
    {
        string iconBase = "dawn";
        if (hours == WeatherHours.DAY)
            iconBase = "day";
        if(hours == WeatherHours.NIGHT)
            iconBase = "night";

        switch (weatherState)
        {
            case _OLD_ChallengerWeatherCondition.WeatherState.CLOUDS:
                iconBase += "_clouds";
                break;
            case _OLD_ChallengerWeatherCondition.WeatherState.CLOUDSANDFOG:
                iconBase += "_clouds_fog";
                break;
            case _OLD_ChallengerWeatherCondition.WeatherState.FOG:
                iconBase += "_fog";
                break;
            case _OLD_ChallengerWeatherCondition.WeatherState.RAIN:
                iconBase += "_rain";
                break;
            case _OLD_ChallengerWeatherCondition.WeatherState.SNOW:
                iconBase += "_snow";
                break;
            case _OLD_ChallengerWeatherCondition.WeatherState.NORMAL:
                break;
        }

        return iconBase;
    }

    /// <summary>
    /// Since init sets Clouds to 0.75 for every non-NORMAL state, any such state at dawn or day
    /// gives OVERCAST; night is always NIGHT.
    /// </summary>
    public string getWeatherSetString()
    {
        string s = "DAY";
        if (hours == WeatherHours.DAWN)
            if (Clouds > .7f)
                s = "OVERCAST";
            else
                s = "DAWN";



        if (hours == WeatherHours.DAY)
            if (Clouds > .7f)
                s = "OVERCAST";
            else
                s = "DAY";



        if (hours == WeatherHours.NIGHT)
            s = "NIGHT";

        return s;
    }

    /// <summary>
    /// The stored clouds and fog values only choose the state; init then replaces them with its
    /// fixed values.
    /// </summary>
    public static _OLD_ChallengerWeatherCondition GetFromSettings()
    {
        WeatherHours hours;

        // The stored value is scaled by 20 and truncated, so the 0.2 default gives wind 4.
        float wind = (int)(UnityEngine.PlayerPrefs.GetFloat ("weatherwind", .2f) * 20);
        float windDirection = UnityEngine.Random.Range (0f, 360f);
        float clouds = UnityEngine.PlayerPrefs.GetFloat ("weatherclouds", .3f);
        float fog = UnityEngine.PlayerPrefs.GetFloat ("weatherfog", .1f) * 3;
        bool rain;
        // Both branches give rain, so rain means clouds ≥ 0.7.
        if (clouds >= .8f)
            rain = true;
        else if (clouds >= .7f && clouds < .8f)
            rain = true;
        else
            rain = false;

        // Any stored time other than dawn or night, including a missing one, gives DAY.
        if (UnityEngine.PlayerPrefs.GetString ("weathertime", "day") == "dawn")
            hours = WeatherHours.DAWN;
        else if (UnityEngine.PlayerPrefs.GetString ("weathertime", "day") == "night")
            hours = WeatherHours.NIGHT;
        else
            hours = WeatherHours.DAY;



        WeatherState ws = WeatherState.NORMAL;
        // For example, clouds 0.6 with stored fog 0.5 (scaled to 1.5) gives CLOUDSANDFOG.
        if (rain)
            ws = WeatherState.RAIN;
        else if (fog >= 1.5f && clouds > .5f)
            ws = WeatherState.CLOUDSANDFOG;
        else if (fog >= 1.5f)
            ws = WeatherState.FOG;
        else if (clouds > .5f)
            ws = WeatherState.CLOUDS;

        return new _OLD_ChallengerWeatherCondition(hours, wind, windDirection, ws);
    }
}
