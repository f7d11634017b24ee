/*
 * Keeps a static instance and, on localize, sets each label's text from Localization using the
 * label's object name as the key.
 */
using UnityEngine;

public class ControlRemapping : MonoBehaviour
{
	public static ControlRemapping instance;

	public UILabel[] labels;

	void Awake()
	{
		instance = this;
	}

	public void OnLocalize()
	{
		foreach (UILabel label in labels)
		{
			label.text = Localization.Get(label.name);
		}
	}
}
