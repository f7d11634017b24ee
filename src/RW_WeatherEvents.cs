/*
 * Runs the rain, snow and storm precipitation effects around the player's view. Each start method
 * ends whatever effect is active, sets its own flag and plays one particle system, so at most one
 * effect runs at a time. A storm reuses the rain system, turns on the extra emitters and schedules
 * thunder. While an effect runs, Update keeps this object ahead of and above the active camera,
 * offset by speed and wind. It also aims the object at the aircraft and scales particle speed by
 * wind force. Awake selects the live systems, and InitReplay stops effects and swaps to the replay
 * systems, so it must come before any start call meant for a replay.
 */
using System;
using UnityEngine;

public class RW_WeatherEvents : MonoBehaviour
{
    public float AngleForVelocity = 45f;

    public ParticleSystem rainParticleSystem;
    public ParticleSystem snowParticleSystem;
    public ParticleSystem rainReplayParticleSystem;
    public ParticleSystem snowReplayParticleSystem;
    public ParticleEmitter[] stormParticleEmitters;


    public AudioSource ThunderAudio;

    /// <summary>
    /// Camera-local offset; TransformDirection turns it into world space each frame before it is
    /// added to the spawn position.
    /// </summary>
    public Vector3 m_particlesDelta;
    /// <summary>
    /// Pitch bounds in degrees: x is the lower limit and y the upper, applied to the pitch
    /// magnitude after LookAt.
    /// </summary>
    public Vector2 m_xRotationLimit;

    [HideInInspector]
    public bool IsRaining;
    [HideInInspector]
    public bool IsSnowing;
    [HideInInspector]
    public bool IsStorming;


    protected bool thunder;
    protected float thunderTime;
    protected Color originalAmbientLight;

    /// <summary>
    /// These are the systems the start, stop and Update code actually drives; Awake points them at
    /// the live systems and InitReplay at the replay ones.
    /// </summary>
    protected ParticleSystem rainPS;
    protected ParticleSystem snowPS;



    private void Awake()
    {
        rainPS = rainParticleSystem;
        snowPS = snowParticleSystem;

    }
    public void InitReplay()
    {
        EventsEnd();
        rainPS = rainReplayParticleSystem;
        snowPS = snowReplayParticleSystem;
    }

    public void StormStart()
    {
        // The flag check makes a repeated call do nothing, so a running storm does not get a
        // second thunder schedule.
        if (!IsStorming)
        {
            EventsEnd();
            IsStorming = true;
            rainPS.Play();


            foreach (var qPE in stormParticleEmitters)
            {
                qPE.emit = true;
            }
            // The int overload of Random.Range excludes its max, so the first flash comes after a
            // whole 6 to 14 seconds.
            Invoke("startThunder", UnityEngine.Random.Range(6, 15));
        }
    }

    public void RainStart()
    {

        if (!IsRaining)
        {
            EventsEnd();
            IsRaining = true;


            rainPS.Play();
        }
    }

    public void SnowStart()
    {
        if (!IsSnowing)
        {
            EventsEnd();
            IsSnowing = true;
            snowPS.Play();
        }
    }



    /// <summary>
    /// Clears every effect flag and cancels any pending thunder. A flash already in progress leaves
    /// ambient light restored to originalAmbientLight.
    /// </summary>
    public void EventsEnd()
    {
        IsStorming = false;
        IsRaining = false;
        IsSnowing = false;
        if (rainPS.isPlaying)
        {
            rainPS.Stop();
        }

        if (snowPS.isPlaying)
        {
            snowPS.Stop();
        }




        foreach (var qPE in stormParticleEmitters)
        {
            qPE.emit = false;
        }
        if (thunder)
        {
            thunder = false;
            RenderSettings.ambientLight = originalAmbientLight;
        }
        CancelInvoke("startThunder");
    }
    void Update()
    {
        
        if (IsRaining || IsSnowing || IsStorming)
        {
            // The spawn offset is 50 units up, plus the camera-relative delta, plus a lead along
            // the camera's forward that grows with speed; for example, speed 300 gives 300 / 150 *
            // 30 = 60 units.
            Vector3 forward = Vector3.up * 50 + Level.ActiveLevel.getActiveCamera().transform.TransformDirection(m_particlesDelta) +
                                            Level.ActiveLevel.getActiveCamera().transform.forward * (  StateManager.ActiveStateManager.Speed / 150 * 30);

            Debug.DrawLine(Level.ActiveLevel.getActiveCamera().transform.position, Level.ActiveLevel.getActiveCamera().transform.position + forward);
            if (IsSnowing)
            {
                var main = snowPS.main;
                main.startSpeed = 40 + Level.ActiveLevel.WindForce * 6;


                // Shifts the spawn point horizontally in the wind's world direction by a distance
                // equal to the wind force.
                forward += Quaternion.AngleAxis(Level.ActiveLevel.WindWorldDirection, Vector3.down) * Vector3.forward * Level.ActiveLevel.WindForce;
            }
            else if (IsRaining || IsStorming)
            {
                var main = rainPS.main;
                main.startSize = 0.3f + Level.ActiveLevel.WindForce / 30 / 2 ;
                // Rain and storm share the rain system; a wind force of 10 gives a start speed of
                // 250 + 40 = 290.
                main.startSpeed = 250 + Level.ActiveLevel.WindForce * 4;

                forward += Quaternion.AngleAxis(Level.ActiveLevel.WindWorldDirection, Vector3.down) * Vector3.forward * Level.ActiveLevel.WindForce;
            }

            
            transform.position = Level.ActiveLevel.getActiveCamera().transform.position +
                                 forward + Level.ActiveLevel.getActiveCamera().transform.forward * Level.ActiveLevel.getActiveCamera().nearClipPlane;
            
            transform.LookAt(Level.ActiveLevel.ActiveAircraft.transform.position);
            
            Vector3 euler = transform.rotation.eulerAngles;
            float sign = Mathf.Sign(euler.x);

            // Clamps the pitch magnitude into the limits and keeps the yaw and roll from LookAt;
            // for example, limits (10, 60) turn a pitch of 75 into 60.
            float angle = Mathf.Clamp(Mathf.Abs(euler.x), m_xRotationLimit.x, m_xRotationLimit.y);
            euler.x = angle * sign;
            transform.rotation = Quaternion.Euler(euler);

            if (thunder)
            {
                thunderTime -= Time.deltaTime;
                if (thunderTime < 0)
                {
                    thunder = false;
                    RenderSettings.ambientLight = originalAmbientLight;
                    // Schedules the next flash the same way StormStart did, so thunder repeats
                    // until EventsEnd cancels it.
                    Invoke("startThunder", UnityEngine.Random.Range(6, 15));
                }
                else
                {
                    float randVal = UnityEngine.Random.Range(0f, 1f);
                    // Each frame of the flash picks a new grey level from white down to black,
                    // which gives a flicker.
                    RenderSettings.ambientLight = Color.white - new Color(randVal, randVal, randVal);
                }
            }
        }
    }

    void startThunder()
    {

        originalAmbientLight = RenderSettings.ambientLight;

        if (ThunderAudio != null)
        {
            // Random.value above 0.7 means the sound plays on roughly 30% of flashes, while the
            // light flicker happens every time.
            if (UnityEngine.Random.value > 0.7f)
                ThunderAudio.Play();
        }
        thunder = true;
        thunderTime = UnityEngine.Random.Range(.5f, .8f);
    }
}
