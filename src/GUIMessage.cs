/*
 * Shows a label's text for a set number of seconds.
 */
using UnityEngine;

public class GUIMessage : MonoBehaviour
{
	public UILabel label;

	private float hideTime;

	public void Show(string text, float seconds)
	{
		label.text = text;
		hideTime = Time.time + seconds;
	}

	public bool isProcessingAMessage()
	{
		return Time.time < hideTime;
	}

	private void Update()
	{
		// Once the deadline passes, the label is blanked on every frame.
		if (!isProcessingAMessage())
		{
			label.text = string.Empty;
		}
	}
}
