/*
 * Fills a menu's level header for a challenge, mission, fast-land or flight-simulator run, then
 * shows that run's weather and wind. Each public entry point sets the name, type label and number
 * visibility, and each ends in initFromWeatherCondition. That method either starts the fade-in
 * coroutine or stops it and snaps both groups to their final look.
 */
using UnityEngine;
using System.Collections;
using System;

public class MenuWeatherManager : MonoBehaviour 
{
	public UILabelWriter levelName;
	public UILabel levelType;
	public UILabel levelNumber;
	
	public UILabelWriter weathersetLabel;
	public UILabelWriter windLabel;
	public UIWidget weaterSetGroup;
	public UIWidget windGroup;
	
	/// <summary>
	/// Length of the fade-in, in seconds of real time.
	/// </summary>
	float animationTime = 1f;
		
	public void initFromChallenger(ChallengerBase challenger, bool animated)
	{
		levelName.setText(Localization.Get("CHALLENGER_TITLE_"+challenger.challengerType), animated);
		
		levelType.text = "CHALLENGE";
		// Displayed numbers are one-based and two digits, so index 0 shows as "01".
		levelNumber.text = String.Format("{0:00}",challenger.index+1);
		
		initFromWeatherCondition(challenger.weatherCondition,animated);
		
		levelNumber.gameObject.SetActive(true);
	}
	
	public void initFromMission(MissionSummary mission, bool animated)
	{
		levelName.setText(mission.missionDescription, animated);
		
		levelType.text = "MISSION";
		levelNumber.text = String.Format("{0:00}",mission.missionIndex+1);
		
		initFromWeatherCondition(mission.weatherCondition,animated);
		
		levelNumber.gameObject.SetActive(true);
	}
			
	public void initFromFastLand(FastLand fastLand, bool animated)
	{
		levelName.setText(Localization.Get("FASTLAND"), animated);
		levelType.text = "FASTLAND";
		
		// Fast-land and flight-simulator headers show no number.
		levelNumber.gameObject.SetActive(false);
		
		initFromWeatherCondition(fastLand.weatherCondition,animated);
	}
	
	public void initFromFlightSimulator(FlightSimulator flightSimulator, bool animated)
	{
		// Picks the localized name by simulator type. Any other type leaves the previous name in
		// place and only logs.
		if(flightSimulator.type == FlightSimulator.FlightSimulatorType.FastLand)
		{
			levelName.setText(Localization.Get("FS_FASTLANDING"), animated);
		}
		else
		if(flightSimulator.type == FlightSimulator.FlightSimulatorType.Land)
		{
			levelName.setText(Localization.Get("FS_LANDING"), animated);
		}
		else
		if(flightSimulator.type == FlightSimulator.FlightSimulatorType.Takeoff)
		{
			levelName.setText(Localization.Get("FS_TAKEOFF"), animated);
		}
		else
		{
			Debug.Log("Unknow type");
		}
		
		levelType.text = "FLIGHT SIM.";
		
		levelNumber.gameObject.SetActive(false);
		
		initFromWeatherCondition(flightSimulator.weatherCondition,animated);
	}
			
	protected void initFromWeatherCondition(RW_Weather condition, bool animated)
	{
		weaterSetGroup.GetComponent<UISprite>().spriteName = condition.getMeteoIcon();
		weathersetLabel.setText(condition.getMeteoDescriptionWithLocalTime(), animated);

		// Wind is rounded to the nearest multiple of 5 to pick an icon. For example, 12 gives
		// (12+2.5)/5 = 2.9, truncated to 2, so the sprite is "wind-2", while the label shows the
		// truncated raw value 12.
		int wind = (int)((condition.Wind + 2.5f)/5f);
		windGroup.GetComponent<UISprite>().spriteName = String.Format("wind-{0}",wind);
		windLabel.setText(String.Format(Localization.Get("meteo_wind") ,((int)condition.Wind)), animated);
		
		if(animated)
		{
			// The coroutine is started by name so the StopCoroutine("animate") in the other branch
			// can cancel a running fade.
			StartCoroutine("animate");
		}
		else
		{
			// Cancelling a running fade before writing final values keeps an earlier animation
			// from overwriting this non-animated state.
			StopCoroutine("animate");
			weaterSetGroup.alpha = 1;
			windGroup.alpha = 1;
			weaterSetGroup.transform.parent.localPosition = Vector3.zero;
			windGroup.transform.parent.localPosition = Vector3.zero;
		}
	}
	
	public IEnumerator animate()
	{
		// Uses realtimeSinceStartup, so the fade keeps its pace regardless of Time.timeScale.
		float time = Time.realtimeSinceStartup;
		float progress = 0;
		
		while(progress < 1)
		{
			progress = Mathf.Clamp01((Time.realtimeSinceStartup-time)/animationTime);
			float pos = Mathf.SmoothStep(0,1,progress);
			
			weaterSetGroup.alpha = progress;
			windGroup.alpha = progress;
			// Alpha rises linearly while both groups slide down from 10 units above with
			// SmoothStep easing. Progress 1 is written before the loop exits.
			weaterSetGroup.transform.parent.localPosition = Vector3.up*10*(1-pos);
			windGroup.transform.parent.localPosition = Vector3.up*10*(1-pos);
			
			yield return null;
		}
		
		yield return null;
	}
}
