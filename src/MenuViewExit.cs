using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu view exit.
/// </summary>
public class MenuViewExit : MenuView
{
	/// <summary>
	/// Back this instance.
	/// 会退到home页面
	/// </summary>
	public void Back()
	{
		// Switching to the "Home" view by name depends on a view registered under that exact
		// string.
		MenuMaster.instance.LoadView("Home");
	}

	/// <summary>
	/// 退出程序
	/// </summary>
	public void Exit()
	{
		Debug.Log ("Quitting");			
		Application.Quit ();
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		// GetKeyUp fires once per release, so holding Escape calls Back only once.
		if (Input.GetKeyUp (KeyCode.Escape))
			Back ();
	}
}
