/*
 * Offers an in-app purchase while gameplay is paused and keeps a persisted count of refusals.
 * NoThanks increments that count and resumes play. Purchase sets up the shop view, after which
 * Update loads the main menu scene from the next frame on.
 */
using System.Text;

using UnityEngine;

public class MenuViewPushInApp : MenuView
{
	public static int MAXSHOWS = 3;

	public GameObject LoadingText;
	public UILabel NoMoreLabel;
	
	public static int ShowCount
	{
		get{return PlayerPrefs.GetInt("PUSH_IN_APP", 0);}
		set{PlayerPrefs.SetInt("PUSH_IN_APP", value);}
	}

	public static string LastAirportShowed
	{
		get{return PlayerPrefs.GetString("PUSH_IN_APP_LAST_AIRPORT", string.Empty);}
		set{PlayerPrefs.SetString("PUSH_IN_APP_LAST_AIRPORT", value);}
	}

	public override void InitView() 
	{
		base.InitView ();		
		
		Time.timeScale = 0f;
		// On the last allowed showing (count 2 with MAXSHOWS 3), the refusal button text reads as
		// a final no.
		if(ShowCount == MAXSHOWS-1)
		{
			NoMoreLabel.text = Localization.Get("push_inapp_nomore");
		}
		else
		{
			NoMoreLabel.text = Localization.Get("push_inapp_notnow");
		}
	}
	
	public void NoThanks()
	{
		ShowCount++;
		Time.timeScale = 1f;
		MenuMaster.instance.LoadViewImmediate("InGame");
	}
	
	public void Purchase()
	{
		MenuViewShopAndMore.SourceMenu = Master.ActiveMenu;
		MenuViewShopAndMore.ProductID = 1;
		MenuViewShopAndMore.TargetPanel = 1;
		Master.ActiveMenu = "ShopAndMore";
		LoadingText.SetActive(true);
		
		frame = Time.frameCount;
		run = true;
	}
	
	bool run = false;
	int frame = 0;
	
	void Update()
	{
		if(run && Time.frameCount != frame)
		{
			MenuMaster.PlaySceneLevel(Master.MainMenuLevelName);
		}
	}
}
