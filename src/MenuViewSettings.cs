/*
 * A settings view showing the localized current language.
 */
using UnityEngine;

public class MenuViewSettings : MenuView
{
	public UILabel languageLabel;

	public void updateLanguage()
	{
		languageLabel.text = Localization.Get(Master.CurrentLanguage);
	}
}
