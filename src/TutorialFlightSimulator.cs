/*
 * Shows its sprite only when the step stored under key equals seq. TutorialMark then advances that
 * stored step to seq + 1.
 */
using UnityEngine;

public class TutorialFlightSimulator : MonoBehaviour
{
	public string key;

	public int seq;

	private bool active;

	private void OnEnable()
	{
		active = (PlayerPrefs.GetInt(key, 0) == seq);
		GetComponent<UISprite>().enabled = active;
	}

	private void TutorialMark()
	{
		if (active)
		{
			PlayerPrefs.SetInt(key, seq + 1);
		}
	}

	private void Update()
	{
	}
}
