/*
 * Shows a promotional panel built from a string stored in player preferences. InitView parses it
 * as newline-separated key=value lines and picks a title and description for the current language,
 * falling back to English. It can also replace the default link and start a coroutine that
 * downloads an icon. LinkClick opens the link, and NextClick loads the menu scene.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

using System;
using System.Collections;

public class MenuViewCyvavanAds : MenuView {
	
	public UILabel LblTitle;
	public UILabel LblDescription;
	public UITexture BtnTexture;
	
	protected string linkUrl = "http://www.cyvavan.com";
	
	public override void InitView()
	{
		base.InitView();
		
		string cyvavanAds = PlayerPrefs.GetString("CyvavanAds");
		
		if(!string.IsNullOrEmpty(cyvavanAds))
		{
			try{
				Dictionary<string, string> ads = new Dictionary<string, string>();
				string[] pairs = cyvavanAds.Split('\n');
				foreach(string entry in pairs)
				{
					if(entry.Contains("="))
					{
						// Splitting into at most two parts keeps any later '=' inside the value,
						// so the line "url=a=b" gives key "url" and value "a=b".
						string[] keyValue = entry.Split(new char[]{'='}, 2);
						// Add throws on a repeated key, and the catch below then deletes the
						// stored string, so later calls to InitView skip parsing.
						ads.Add(keyValue[0], keyValue[1]);
					}
				}
				
				string title = string.Empty;
				string description = string.Empty;
				
				// The current-language key wins, then the english key; if neither exists, the
				// label is set to an empty string.
				if(ads.ContainsKey(string.Format("title_{0}", Master.CurrentLanguage)))
				{
					title = ads[string.Format("title_{0}", Master.CurrentLanguage)];
				}
				else if(ads.ContainsKey(string.Format("title_{0}", "english")))
				{	
					title = ads[string.Format("title_{0}", "english")];
				}
				
				if(ads.ContainsKey(string.Format("description_{0}", Master.CurrentLanguage)))
				{
					description = ads[string.Format("description_{0}", Master.CurrentLanguage)];
				}
				else if(ads.ContainsKey(string.Format("description_{0}", "english")))
				{
					description = ads[string.Format("description_{0}", "english")];
				}
				
				if(ads.ContainsKey("url"))
				{
					linkUrl = ads["url"];
				}
				
				LblTitle.text = title;					
				LblDescription.text = description;
								
				if(ads.ContainsKey("icon"))
				{
					StartCoroutine(LoadIcon(ads["icon"]));
				}
				
				
				// Time when ads were viewed
				PlayerPrefs.SetString("CyvavanAdsViewedDate", DateTime.Now.Ticks.ToString());
				
			}catch(Exception e)
			{
				Debug.Log(e.ToString());
				PlayerPrefs.DeleteKey("CyvavanAds");
			}
			
			Debug.Log(linkUrl);
		}
	}
	
	private IEnumerator LoadIcon(string icon)
	{
		WWW www = new WWW(icon);
		
		yield return www;
		
		if(string.IsNullOrEmpty(www.error))
		{
			BtnTexture.mainTexture = www.texture;
			// Opaque white shows the downloaded texture untinted; on a download error the texture
			// and color are left unchanged.
			BtnTexture.color = new Color(1f, 1f, 1f, 1f);
		}
	}
	
	public void NextClick()
	{
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        
        // Release some memory
        if(QualitySet.forceMemoryRelease)
        {
			Resources.UnloadUnusedAssets();
        } 
        
        Application.LoadLevel("menu");
	}
	
	public void LinkClick()
	{
		Debug.Log(linkUrl);
		Application.OpenURL(linkUrl);
	}
}
