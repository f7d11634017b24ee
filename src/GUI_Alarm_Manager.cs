/*
 * Tracks active alarm ids and plays alarmSound while any alarm is active and alarm sound is
 * enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUI_Alarm_Manager : MonoBehaviour
{
	public const int ALR_AIRBRAKE = 0;

	public static GUI_Alarm_Manager instance;

	public List<int> alarms = new List<int>();
	public bool alarmMusicEnabled = true;
	public AudioSource alarmSound;

	private void Awake()
	{
		instance = this;
	}

	public bool isInAlarm(int alarm)
	{
		return alarms.Contains(alarm);
	}

	private void Update()
	{
		// The sound starts or stops only when its state has to change, so it is not restarted
		// every frame.
		bool play = alarmMusicEnabled && alarms.Count > 0;
		if (play && !alarmSound.isPlaying)
		{
			alarmSound.Play();
		}
		else if (!play && alarmSound.isPlaying)
		{
			alarmSound.Stop();
		}
	}
}
