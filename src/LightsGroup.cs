/*
 * Turns a group of lights on for night and off for day.
 */
using UnityEngine;

public class LightsGroup : MonoBehaviour
{
	private void Start()
	{
		// The group registers with the weather set on Start and takes its current night state, and
		// it unregisters when destroyed.
		if (RW_WeatherSet.instance != null)
		{
			RW_WeatherSet.instance.lightsGroups.Add(this);
			SetNight(RW_WeatherSet.instance.isNight);
		}
	}

	private void OnDestroy()
	{
		if (RW_WeatherSet.instance != null)
		{
			RW_WeatherSet.instance.lightsGroups.Remove(this);
		}
	}

	public void SetNight(bool night)
	{
		// Each direct child is one light, shown only at night.
		foreach (Transform light in transform)
		{
			light.gameObject.SetActive(night);
		}
	}
}
