/*
 * Confirms or cancels a reset of user preferences.
 */
using UnityEngine;

public class MenuViewReset : MenuView {

	public void Back()
	{
		MenuMaster.instance.LoadView("Settings");
	}
	
	public void Reset()
	{
		RAnalytics.DesignEvents("SETTINGS", "System", "ResetUser", null, null);
		
		// Both buttons end in the settings view.
		Master.ResetPrefs();
		MenuMaster.instance.LoadView("Settings");
	}
}
