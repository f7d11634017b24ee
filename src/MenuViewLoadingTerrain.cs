/*
 * Loading-screen view: on init it stops the GUI radio and pauses the game, grows the progress bar
 * as loading reports in, and when done starts the mission or resumes it.
 */
using UnityEngine;

public class MenuViewLoadingTerrain : MenuView, IUpdateProgress
{
	public UITexture Background;

	public UISprite ProgressBar;

	public override void InitView()
	{
		base.InitView();
		AudioSource radio = Level.ActiveLevel.Gui.GetComponentInChildren<AudioRadio>().GetComponent<AudioSource>();
		if (radio.isPlaying)
		{
			radio.Stop();
		}
		iAD.LoadBannerIfNeeded("banner_load_level");
		Master.Paused = true;
	}

	public void UpdateProgress(float complete)
	{
		// The bar width runs from 0 to 800 pixels at a fixed height of 11, so complete 0.5 gives
		// 400.
		ProgressBar.SetDimensions(Mathf.FloorToInt(800f * complete), 11);
	}

	public void Completed()
	{
		if (!Level.ActiveLevel.Started)
		{
			MenuMaster.instance.LoadViewImmediate("InGame");
			Level.ActiveLevel.StartMission();
		}
		else
		{
			Level.ActiveLevel.SetResumed();
		}
	}
}
