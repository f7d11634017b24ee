using UnityEngine;

/// <summary>
/// Menu view hack.
/// </summary>
public class MenuViewHack : MenuView
{
	public UISlider Unlockmission;
	public UISlider ProLite;
	public UISlider ADS;
	public UISlider EngineStart;

	public UISlider antiZFightingSlider;
	public UILabel antiZFightingLabel;

	public UISlider antiZFightingSlider1;
	public UILabel antiZFightingLabel1;

	/// <summary>
	/// Home this instance.
	/// </summary>
	public void Home()
	{
		// Relies on a view registered under the name "Home", the same one the exit screen returns
		// to.
		MenuMaster.instance.LoadView("Home");
	}

	/// <summary>
	/// Changes the anti Z fighting.
	/// </summary>
	public void ChangeAntiZFighting()
	{
	}

	/// <summary>
	/// Changes the anti Z fighting_1.
	/// </summary>
	public void ChangeAntiZFighting2()
	{
	}
	/// <summary>
	/// Test Heyzap.
	/// </summary>
	public void TestHeyzap()
	{
		// Only logs a message; no test suite is opened here.
		Debug.Log ("ShowMediationTestSuite not available");
	}
	/// <summary>
	/// 点击清理缓存数据
	/// 实际清除数据
	/// </summary>
	public void ClearPlayerPrefs()
	{
		Debug.Log ("ClearPlayerPrefs()");
		// Wipes every saved preference for the app, not just settings from this screen, and cannot
		// be undone.
		PlayerPrefs.DeleteAll();
	}
}
