/*
 * A list entry showing an icon, title and description. LoadItem fills these before Start runs.
 * Start then fetches the icon from the web when its name contains "http", and otherwise from
 * Resources. A click logs an analytics event and opens the entry's URL.
 */
using System.Collections;
using UnityEngine;

public class MoreBox : MonoBehaviour
{
	public UITexture TexIcon;

	public UILabel LblTitle;

	public UILabel LblDescription;

	public string Url;

	private string iconName = string.Empty;

	private void Start()
	{
		if (iconName.Contains("http"))
		{
			StartCoroutine(LoadIcon(iconName));
		}
		else
		{
			// A name such as "game1" loads Menu/More/game1 as a Texture2D.
			TexIcon.mainTexture = (Resources.Load(string.Format("Menu/More/{0}", iconName)) as Texture2D);
		}
	}

	public void LoadItem(string iconName, string title, string description)
	{
		LoadItem(iconName, title, description, "http://www.cyvavan.com");
	}

	public void LoadItem(string iconName, string title, string description, string url)
	{
		this.iconName = iconName;
		LblTitle.text = title;
		LblDescription.text = description;
		Url = url;
	}

	private IEnumerator LoadIcon(string icon)
	{
		WWW www = new WWW(icon);
		yield return www;
		// On a download error the icon is left unchanged.
		if (string.IsNullOrEmpty(www.error))
		{
			TexIcon.mainTexture = www.texture;
		}
	}

	public void ItemClick()
	{
		RAnalytics.DesignEvents("MAINMORE", "Choose", LblTitle.text, null, null);
		Application.OpenURL(Url);
	}
}
