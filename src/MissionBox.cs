/*
 * Resets the mission box to unlocked whenever it is enabled and shows its saved time from
 * PlayerPrefs.
 */
using UnityEngine;

public class MissionBox : MonoBehaviour
{
	public UILabel LblTime;
	public UISprite SprLocked;
	public string MissionID;

	private void OnEnable()
	{
        SprLocked.enabled = false;
        GetComponentInChildren<UIButton>().isEnabled = true;
        float time = PlayerPrefs.GetFloat(string.Format("time_{0}", MissionID), 0f);
		// A stored time of zero or a missing key leaves the label blank.
		if (time > 0f)
		{
			LblTime.text = string.Format("TIME: {0}", Master.FormatTime(time));
		}
		else
		{
			LblTime.text = string.Empty;
		}
	}
}
