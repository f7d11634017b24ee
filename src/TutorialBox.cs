/*
 * When enabled, shows "COMPLETED" if a positive best time is stored under time_{MissionID},
 * otherwise blanks the label.
 */
using UnityEngine;

public class TutorialBox : MonoBehaviour
{
	public UILabel LblTime;

	public string MissionID;

	private void OnEnable()
	{
		float bestTime = PlayerPrefs.GetFloat(string.Format("time_{0}", MissionID), 0f);
		if (bestTime > 0f)
		{
			LblTime.text = Localization.Get("COMPLETED");
		}
		else
		{
			LblTime.text = string.Empty;
		}
	}
}
