/*
 * Clicking sets the language to LanguageTarget, then refreshes the settings view and control
 * remapping.
 */
using UnityEngine;

public class Setting_SelectLanguage : MonoBehaviour
{
	public MenuViewSettings manager;

	public string LanguageTarget;

	private void OnClick()
	{
		Master.CurrentLanguage = (Localization.language = LanguageTarget);
		manager.updateLanguage();
		ControlRemapping.instance.OnLocalize();
	}
}
