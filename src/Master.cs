/*
 * Global game state, culture, settings and the current PlayBox, shared by the level and the menus.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Master
{
	public static eGameState GameState;
	public static bool Paused;
	public static bool Replay;
	public static string ActiveMenu;
	public static CultureInfo AppCulture = CultureInfo.InvariantCulture;
	public static string CurrentLanguage = "english";
	public static string MainMenuLevelName = "menu";
	public static string WeatherEngine = "real";
	public static Texture blurTexture;
	public static PlayBox currentPlayBox;

	/// <summary>
	/// The time is rounded to hundredths and then split: 75.5 gives 7550, which shows as 1:15.50.
	/// </summary>
	public static string FormatTime(float seconds)
	{
		int hundredths = (int)Math.Round(seconds * 100.0);
		return string.Format(AppCulture, "{0}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
	}

	public static void ResetPrefs()
	{
		PlayerPrefs.DeleteAll();
	}
}
