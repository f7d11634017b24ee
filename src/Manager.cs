/*
 * Keeps a static instance and finds tutorial controls among its children.
 */
using UnityEngine;

public class Manager : MonoBehaviour
{
	public static Manager instance;
	public GUIMessage GUIMessage;

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Returns the first child control whose object name matches, or null.
	/// </summary>
	public SingleControlManager getControl(string controlName)
	{
		foreach (SingleControlManager control in GetComponentsInChildren<SingleControlManager>())
		{
			if (control.name == controlName)
			{
				return control;
			}
		}
		return null;
	}
}
