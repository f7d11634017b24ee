/*
 * Switches between menu views that are its direct children.
 */
using UnityEngine;

public class MenuMaster : MonoBehaviour
{
	public static MenuMaster instance;

	public MenuView currentView;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Reopens the menu view named in Master.ActiveMenu, if any.
	/// </summary>
	void Start()
	{
		if (Master.ActiveMenu != null)
		{
			LoadViewImmediate(Master.ActiveMenu);
		}
	}

	public void LoadView(string name)
	{
		LoadViewImmediate(name);
	}

	/// <summary>
	/// The view is found by child name. The previous view is hidden and the new one shown, and an
	/// unknown name changes nothing.
	/// </summary>
	public void LoadViewImmediate(string name)
	{
		foreach (Transform child in transform)
		{
			MenuView view = child.GetComponent<MenuView>();
			if (view != null && child.name == name)
			{
				if (currentView != null)
				{
					currentView.gameObject.SetActive(false);
				}
				currentView = view;
				view.InitView();
				return;
			}
		}
	}

	public static void PlaySceneLevel(string name)
	{
		Application.LoadLevel(name);
	}
}
