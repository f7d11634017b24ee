/*
 * Keeps target values for sky brightness, cloud density and sharpness, atmospheric fog and render
 * fog, and eases a TOD_Sky toward them. LoadWeather turns a weather record into these targets,
 * first by weather type and then by cloud type. With immediate, it writes them to the sky at once
 * along with location, date, precipitation and day or night. Otherwise it enables this component
 * so Update can lerp toward the targets until a delayed deactivate disables it again.
 * RefreshWeather, repeated every 3 seconds from Start, picks the nearest weather when the engine
 * is "real" and swaps targets when the aircraft climbs above or drops below the cloud base. It
 * also switches the night shader keywords, the aircraft and the lights groups when the sun crosses
 * the horizon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RW_WeatherSet : MonoBehaviour
{
    #region Unity Methods
    private void Awake()
    {
        // Static access point; if more than one exists, the most recent Awake wins.
        instance = this;
        lightsGroups = new List<LightsGroup>();

        // The targets start at the sky's current values, so nothing shifts before a weather is
        // loaded.
        cloudBrightness = sky.Clouds.Brightness;
        cloudDensity = sky.Clouds.Density;
        atmosphereFog = sky.Atmosphere.Fogginess;
        cloudSharpness = sky.Clouds.Sharpness;
    }

    void Start()
    {
        isNight = sky.SunZenith > 90;
        // Left false so the first day/night check applies its keywords and lights even when
        // isNight already matches.
        isNightSet = false;

        InvokeRepeating("RefreshWeather", .1f, 3);

        // Update, which runs only while the component is enabled, gets FadeTime seconds after
        // start before being switched off.
        Invoke("deactivate", FadeTime);
    }
    #endregion
    public float FadeTime = 5f;

    [HideInInspector]
    public bool isUnder = true;
    public void InitReplay()
    {
        // With no events component assigned, isUnder is left unchanged as well.
        if (WeatherEvents != null)
        {
            WeatherEvents.InitReplay();
            isUnder = Level.ActiveLevel.ActiveAircraft.Altitude > cloudBase;
        }
    }
    /// <summary>
    /// Weather type sets the base brightness and fog, then cloud type sets density and sharpness
    /// and can only darken or add fog. For example, Clear with Broken ends at brightness min(1,
    /// 0.7) = 0.7 and fog max(0, 0.2) = 0.2, while Storm with Overcast keeps 0.2 and 0.8.
    /// </summary>
    public void LoadWeather(RW_Weather _weather, bool immediate = false)
    {
        currentWeather = _weather;

        #region Configurate
        //По типу погоды
        switch (currentWeather.WeatherType)
        {
            case RW_WeatherType.Clear:
                cloudBrightness = 1.0f;
                atmosphereFog = 0.0f;
                break;
            case RW_WeatherType.Fog:
                cloudBrightness = 0.4f;
                atmosphereFog = 0.9f;
                break;
            case RW_WeatherType.Rain:
                cloudBrightness = 0.3f;
                atmosphereFog = 0.4f;
                break;
            case RW_WeatherType.Storm:
                cloudBrightness = 0.2f;
                atmosphereFog = 0.8f;
                break;
            case RW_WeatherType.Snow:
                cloudBrightness = 0.4f;
                atmosphereFog = 1f;
                break;
        }

        //По типу облаков
        switch (currentWeather.CloudType)
        {
            // None and Few keep the brightness and fog chosen by weather type.
            case RW_CloudType.None:

                cloudDensity = 0f;
                cloudSharpness = 1f;
                break;
            case RW_CloudType.Few:

                cloudDensity = 0.3f;
                cloudSharpness = 3f; 
                break;
            case RW_CloudType.Scattered:
                cloudBrightness = Mathf.Min(cloudBrightness, 0.9f);
                cloudDensity = 0.5f;
                cloudSharpness = 1f;
                break;
            case RW_CloudType.Broken:
                cloudBrightness = Mathf.Min(cloudBrightness, 0.7f);
                atmosphereFog=  Mathf.Max(atmosphereFog, 0.2f);
                cloudDensity = 0.7f;
                cloudSharpness = 0.5f;
                break;
            case RW_CloudType.Overcast:
                cloudBrightness = Mathf.Min(cloudBrightness, 0.5f);
                atmosphereFog = Mathf.Max(atmosphereFog, 0.5f);
                cloudDensity = 1f;
                cloudSharpness = 0.1f;
                break;
        }
        #endregion
        // Render fog density comes from the atmosphere fog target: 0 gives 0.00007 and 1 gives
        // 0.00017.
        fog = 0.00007f + atmosphereFog / 10000;

        //Приводим в соответствие все параметры погоды
        if (immediate)
        {
            //Ставим координаты полёта
            sky.World.Latitude = currentWeather.Latitude;
            sky.World.Longitude = currentWeather.Longitude;

            //Устанавливаем дату и время погоды

            sky.Cycle.DateTime = currentWeather.Date;


            // Written straight to the sky so the new look shows on this frame instead of fading
            // in.
            sky.Clouds.Density = cloudDensity;
            sky.Clouds.Sharpness = cloudSharpness;
            sky.Atmosphere.Fogginess = atmosphereFog;
            sky.Clouds.Brightness = cloudBrightness;
            RenderSettings.fogDensity = fog;
            // cloudBase jumps here; on the other paths Update eases it toward CloudsBase.
            cloudBase = currentWeather.CloudsBase;

            switch (currentWeather.WeatherType)
            {
                case RW_WeatherType.Storm:
                    WeatherEvents.StormStart();
                    break;
                case RW_WeatherType.Rain:
                    WeatherEvents.RainStart();
                    break;
                case RW_WeatherType.Snow:
                    WeatherEvents.SnowStart();
                    break;
                case RW_WeatherType.Fog:
                    WeatherEvents.EventsEnd();
                    break;
                case RW_WeatherType.Clear:
                    WeatherEvents.EventsEnd();
                    break;
            }
            // Recomputes the sun position for the new date and place before SunZenith is read
            // below.
            sky.UpdateCelestials();
           //Задаём ночь или день
            if (sky.SunZenith > 90)
            {
                if (!isNight || !isNightSet)
                {
                    
                    Shader.EnableKeyword("NIGHT_ON");
                    Shader.DisableKeyword("NIGHT_OFF");
                    isNight = true;
                    isNightSet = true;

                    if (Level.ActiveLevel.ActiveAircraft != null)
                    {
                        Level.ActiveLevel.ActiveAircraft.SetNight(true);
                    }

                    foreach (var qLG in lightsGroups)
                    {
                        qLG.SetNight(true);
                    }
                }
            }
            else
            {
                if (isNight || !isNightSet)
                {
                    Shader.DisableKeyword("NIGHT_ON");
                    Shader.EnableKeyword("NIGHT_OFF");
                    isNight = false;
                    isNightSet = true;
                    if (Level.ActiveLevel.ActiveAircraft != null)
                    {
                        Level.ActiveLevel.ActiveAircraft.SetNight(false);
                    }
                    foreach (var qLG in lightsGroups)
                    {
                        qLG.SetNight(false);
                    }
                }
            }

            sky.ForceInit();
        }
        else
        {
            // Re-enables Update and pushes deactivate out to FadeTime * 5 (25 seconds by default),
            // giving the fade time to get close to the new targets.
            enabled = true;

            CancelInvoke("deactivate");
            Invoke("deactivate", FadeTime * 5);

            // Precipitation starts only below the new cloud base; above it, the running effects
            // stay as they are until RefreshWeather sees a crossing.
            if (Level.ActiveLevel.ActiveAircraft.Altitude < currentWeather.CloudsBase)
            {
                switch (currentWeather.WeatherType) //эффект дождя снега или грозы
                {
                    case RW_WeatherType.Storm:
                        WeatherEvents.StormStart();
                        break;
                    case RW_WeatherType.Rain:
                        WeatherEvents.RainStart();
                        break;
                    case RW_WeatherType.Snow:
                        WeatherEvents.SnowStart();
                        break;
                    case RW_WeatherType.Fog:
                        WeatherEvents.EventsEnd();
                        break;
                    case RW_WeatherType.Clear:
                        WeatherEvents.EventsEnd();
                        break;
                }
            }
        }

    }


    void deactivate()
    {
        enabled = false;
    }

    /// <summary>
    /// Returns the target density, not the sky's current eased value.
    /// </summary>
    public float CloudsDensity { get { return cloudDensity; } }
    void Update()
    {
        // Does nothing until a weather has been loaded.
        if (currentWeather != null)
        {
            //Переносим параметры облаков, тумана и гроз, текущие в плавные
            float ratio = Time.deltaTime / FadeTime;

            // Each frame closes the fraction deltaTime / FadeTime of the remaining gap, for
            // example 0.02 / 5 = 0.004, so values approach the targets gradually and stay where
            // they are once deactivate turns Update off.
            sky.Clouds.Density = Mathf.Lerp(sky.Clouds.Density, cloudDensity, ratio);
            sky.Clouds.Sharpness = Mathf.Lerp(sky.Clouds.Sharpness, cloudSharpness, ratio);
            sky.Atmosphere.Fogginess = Mathf.Lerp(sky.Atmosphere.Fogginess, atmosphereFog, ratio);
            sky.Clouds.Brightness = Mathf.Lerp(sky.Clouds.Brightness, cloudBrightness, ratio);
            // The above/below checks read cloudBase, so the crossing altitude shifts gradually
            // after a weather change.
            cloudBase = Mathf.Lerp(cloudBase, currentWeather.CloudsBase, ratio);

            Color CloudsColor = TOD_Sky.Instance.CloudColor;
            // The cloud material takes the sky's cloud colour at a fixed alpha of 0.7.
            CloudsColor.a = 0.7f;
            cloud.SetColor("_TintColor", CloudsColor);

            RenderSettings.fogDensity = Mathf.Lerp(RenderSettings.fogDensity, fog, ratio);
        }
    }
    #region PrivateMembers

    [HideInInspector]
    public RW_Weather currentWeather;

    [HideInInspector]
    public bool isNight;
    private bool isNightSet;

    [HideInInspector]
    public float cloudBrightness;
    [HideInInspector]
    public float cloudDensity;
    [HideInInspector]
    public float atmosphereFog;
    [HideInInspector]
    public float fog;
    [HideInInspector]
    public float cloudSharpness;
    [HideInInspector]
    public float cloudBase;
    [HideInInspector]
    public List<LightsGroup> lightsGroups;

    #endregion
    public TOD_Sky sky;
    public RW_WeatherEvents WeatherEvents;

    public Material cloud;

    public bool isRaining()
    {
        // True only for rain or storm while the aircraft is flagged below the cloud base; this
        // needs a loaded weather.
        return (currentWeather.WeatherType == RW_WeatherType.Rain || currentWeather.WeatherType == RW_WeatherType.Storm) && isUnder;
    }

    public void RefreshWeather()
    {
        //инициируем смену ветра
        if (RW_WorldManager.instance != null)
        {
            if (Master.WeatherEngine == "real")
            {
                RW_Weather closeWeather = null;
                // A weather at 1,000,000 or farther is never chosen, and on equal distances the
                // first in the list stays.
                float closestDistance = 1000000;
                foreach (var qW in RW_WorldManager.instance.Weathers)
                {
                    float distance = qW.Distance;
                    if (distance < closestDistance)
                    {
                        closestDistance = distance;
                        closeWeather = qW;

                        // Before the first weather, isUnder is set to the reverse of the aircraft's
                        // side of cloudBase, so the check further down applies that side once, as
                        // InitReplay does for the replay; otherwise only that check changes it,
                        // keeping its 100-unit margin.
                        if (currentWeather == null)
                        {
                            if (Level.ActiveLevel.ActiveAircraft.Altitude > cloudBase)
                            {
                                isUnder = true;
                            }
                            else
                            {
                                isUnder = false;
                            }
                        }
                    }
                }
                Debug.Log(closeWeather);
                // Nothing reloads while the nearest weather is unchanged, so wind and targets are
                // reset only when the weather switches.
                if (closeWeather != null && currentWeather != closeWeather)
                {
                    if (currentWeather == null)
                    {
                        // The first load sets the sky to the current UTC time; later loads take
                        // the sky's running clock so time carries on across the switch.
                        closeWeather.UpdateDateTimeTo(DateTime.UtcNow);
                        LoadWeather(closeWeather, true);
                    }
                    else
                    {
                        closeWeather.UpdateDateTimeTo(sky.Cycle.DateTime);
                        LoadWeather(closeWeather, false);
                    }

                    Level.ActiveLevel.UpdateWindSetting(closeWeather.Wind, closeWeather.WindDirection);
                }
            }

        }

        //проверка положения самолёта под/выше облаков
        if (isUnder)
        {
            // Leaving needs 100 units above cloudBase, while re-entering needs only dropping below
            // it, so between the two the state holds; with cloudBase 1000, the aircraft goes above
            // at 1100 and back under below 1000.
            if (Level.ActiveLevel.ActiveAircraft.Altitude > cloudBase + 100)
            {
                isUnder = false;

                // Above the clouds the targets become a clear sky and precipitation stops; the
                // fade is re-armed the same way as in LoadWeather.
                cloudDensity = 0f;
                cloudSharpness = 1.0f;
                cloudBrightness = 0.8f;
                atmosphereFog = 0;
                // Render fog stays thicker (0.001) if the sky is still densely clouded on leaving,
                // and is otherwise thin (0.00008).
                if (sky.Clouds.Density > .8f)
                {
                    fog = 0.001f;
                }
                else
                {
                    fog = 0.00008f;
                }
                WeatherEvents.EventsEnd();

                enabled = true;

                CancelInvoke("deactivate");
                Invoke("deactivate", FadeTime * 5);
            }
        }
        else
        {
            if (Level.ActiveLevel.ActiveAircraft.Altitude < cloudBase)
            {
                isUnder = true;
                // Starting an effect that already runs does nothing, so if the same switch inside
                // LoadWeather runs again below, it does not restart the effect.
                switch (currentWeather.WeatherType) //эффект дождя снега или грозы
                {
                    case RW_WeatherType.Storm:
                        WeatherEvents.StormStart();
                        break;
                    case RW_WeatherType.Rain:
                        WeatherEvents.RainStart();
                        break;
                    case RW_WeatherType.Snow:
                        WeatherEvents.SnowStart();
                        break;
                    case RW_WeatherType.Fog:
                        WeatherEvents.EventsEnd();
                        break;
                    case RW_WeatherType.Clear:
                        WeatherEvents.EventsEnd();
                        break;
                }

                // Reloads the stored weather so the cloud and fog targets cleared above come back
                // and fade in.
                LoadWeather(currentWeather, false);
            }
        }

        //Задаём ночь или день
        if (sky.SunZenith > 90)
        {
            // Runs only when the sun crosses the horizon or on the first call, so keywords,
            // aircraft and lights groups are not reset on every refresh; LoadWeather's immediate
            // path uses the same test and shares these flags.
            if (!isNight || !isNightSet)
            {
                Shader.EnableKeyword("NIGHT_ON");
                Shader.DisableKeyword("NIGHT_OFF");
                isNight = true;
                isNightSet = true;

                if (Level.ActiveLevel.ActiveAircraft != null)
                {
                    Level.ActiveLevel.ActiveAircraft.SetNight(true);
                }

                foreach (var qLG in lightsGroups)
                {
                    qLG.SetNight(true);
                }
            }
        }
        else
        {
            if (isNight || !isNightSet)
            {
                Shader.DisableKeyword("NIGHT_ON");
                Shader.EnableKeyword("NIGHT_OFF");
                isNight = false;
                isNightSet = true;

                if (Level.ActiveLevel.ActiveAircraft != null)
                {
                    Level.ActiveLevel.ActiveAircraft.SetNight(false);
                }

                foreach (var qLG in lightsGroups)
                {
                    qLG.SetNight(false);
                }
            }
        }

    }
    public static RW_WeatherSet instance;
}
