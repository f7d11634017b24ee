/*
 * Reveals text in its UILabel as a growing prefix over secondsToWrite of unscaled time, or all at
 * once when setText is not animated.
 */
using UnityEngine;

public class UILabelWriter : MonoBehaviour
{
	public float secondsToWrite = 0.5f;

	UILabel label;
	string fullText = string.Empty;
	float startTime;

	public void setText(string text, bool animated)
	{
		label = GetComponent<UILabel>();
		fullText = text;
		startTime = Time.realtimeSinceStartup;
		label.text = animated ? string.Empty : text;
	}

	void Update()
	{
		if (label != null && label.text != fullText)
		{
			float done = Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / secondsToWrite);
			// After 0.25 s of a 0.5 s write, a 20-character text shows its first 10 characters.
			label.text = fullText.Substring(0, (int)(fullText.Length * done));
		}
	}
}
