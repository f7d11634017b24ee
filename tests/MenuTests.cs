/*
 * Tests for menu view switching. Each test builds a MenuMaster with named child views, created
 * inactive, then drives them through LoadView or the views' own methods. It asserts which view
 * MenuMaster.currentView holds, plus side effects on PlayerPrefs, analytics events, time scale,
 * pausing and scene loading. The constructor resets the engine host and every static the tests
 * touch. xUnit makes a new instance for each test, so no two tests share a menu. The static Add
 * factory is reused by MenuWidgetTests through a static import.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The MenuMaster under test. Views are parented to it, and LoadView picks a view by its
	/// GameObject name.
	/// </summary>
	MenuMaster menu;

	public MenuTests()
	{
		// Static settings outlive a test instance, so each one read by the views is put back to a
		// known value here.
		EngineHost.Reset();
		// Both language settings are set to English so that label texts such as "Not now" compare
		// as written.
		Localization.language = Master.CurrentLanguage = "english";
		ProductScenarioInformations.ResetForTest();
		TargetTag.AllTargetTags.Clear();
		Master.currentPlayBox = null;
		Master.ActiveMenu = null;
		menu = Add<MenuMaster>();
	}

	public static T Add<T>(Component parent = null, bool active = true, string name = "") where T : Component => (T)Add(typeof(T), parent, active, name);

	static Component Add(Type type, Component parent, bool active, string name)
	{
		GameObject go = new GameObject(name);
		// Unity's Component-to-bool conversion is false for null, so a missing parent gives a root
		// object.
		go.transform.parent = parent ? parent.transform : null;
		// Activation is set before AddComponent. Tests create objects with active false, fill in
		// fields, and only then activate them.
		go.SetActive(active);
		return go.AddComponent(type);
	}

	/// <summary>
	/// Views start inactive under the menu and are named so that LoadView can find them.
	/// </summary>
	T View<T>(string name) where T : MenuView => Add<T>(menu, false, name);

	void Shows(MenuView view) => Assert.Same(view, menu.currentView);

	[Fact]
	public void LoadView_SwitchesByName()
	{
		MenuView home = View<MenuView>("Home"), settings = View<MenuView>("Settings");
		// Home is loaded immediately, so the later LoadView is a switch between two views: the old
		// one is deactivated and the new one activated.
		menu.LoadViewImmediate("Home");
		menu.LoadView("Settings");
		Shows(settings);
		Assert.Equal((false, true), (home.gameObject.activeSelf, settings.gameObject.activeSelf));
	}

	[Fact]
	public void Exit_EscapeHome_ExitQuits()
	{
		MenuView home = View<MenuView>("Home");
		// Exit() runs before the Exit view is loaded. One frame after Escape is released, the menu
		// is back on Home and a quit has been requested.
		View<MenuViewExit>("Exit").Exit();
		menu.LoadView("Exit");
		Input.ReleaseKey(KeyCode.Escape);
		EngineHost.Step();
		Shows(home);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void Hack_HomeAndClearPrefs()
	{
		MenuView home = View<MenuView>("Home");
		// The key is written first so that its absence afterwards proves ClearPlayerPrefs removed
		// it.
		PlayerPrefs.SetInt("PUSH_IN_APP", 2);
		var hack = View<MenuViewHack>("Hack");
		hack.ClearPlayerPrefs();
		hack.Home();
		Shows(home);
		Assert.False(PlayerPrefs.HasKey("PUSH_IN_APP"));
	}

	[Fact]
	public void Reset_EventPrefsSettings()
	{
		MenuView settings = View<MenuView>("Settings");
		PlayerPrefs.SetInt("StatBestScore", 9);
		View<MenuViewReset>("Reset").Reset();
		Shows(settings);
		// designEvents[^1] is the last recorded event, and its element 2 is compared with the
		// event name.
		Assert.Equal("ResetUser", RAnalytics.designEvents[^1][2]);
		Assert.False(PlayerPrefs.HasKey("StatBestScore"));
	}

	[Fact]
	public void PushInApp_NoThanks()
	{
		MenuView inGame = View<MenuView>("InGame");
		var push = View<MenuViewPushInApp>("Push");
		push.NoMoreLabel = Add<UILabel>();
		// With ShowCount at 1, loading the view shows "Not now" and sets the time scale to 0.
		// NoThanks raises the count to 2 and restores the time scale to 1, and the next load shows
		// "No, thanks".
		MenuViewPushInApp.ShowCount = 1;
		menu.LoadView("Push");
		Assert.Equal(("Not now", 0f), (push.NoMoreLabel.text, Time.timeScale));
		push.NoThanks();
		Shows(inGame);
		Assert.Equal((2, 1f), (MenuViewPushInApp.ShowCount, Time.timeScale));
		menu.LoadView("Push");
		Assert.Equal("No, thanks", push.NoMoreLabel.text);
	}

	[Fact]
	public void PushInApp_PurchaseOpensTheShopInTheMenuScene()
	{
		var push = View<MenuViewPushInApp>("Push");
		push.NoMoreLabel = Add<UILabel>();
		push.LoadingText = Add<UILabel>(null, false).gameObject;
		menu.LoadView("Push");
		// The active menu at purchase time is what MenuViewShopAndMore.SourceMenu reports once the
		// level loads.
		Master.ActiveMenu = "InGame";
		push.Purchase();
		// The scene load is deferred: nothing is loaded until the next engine step.
		Assert.Null(Application.loadedLevelName);
		EngineHost.Step();
		Assert.Equal(("menu", "InGame"), (Application.loadedLevelName, MenuViewShopAndMore.SourceMenu));
		// The reset and the new MenuMaster stand in for the freshly loaded menu scene. After one
		// step it opens ShopAndMore even though Home also exists.
		EngineHost.Reset();
		menu = Add<MenuMaster>();
		View<MenuView>("Home");
		MenuView shop = View<MenuViewShopAndMore>("ShopAndMore");
		EngineHost.Step();
		Shows(shop);
	}

	[Fact]
	public void LoadingTerrain_StopsRadioPausesThenResumes()
	{
		var loading = View<MenuViewLoadingTerrain>("Loading");
		Level level = Add<Level_Replay>();
		level.Gui = new GameObject();
		// The AudioSource sits on an AudioRadio under level.Gui. Loading the view stops it, shows
		// the load banner and pauses the game.
		AudioSource radio = Add<AudioRadio>(level.Gui.transform).gameObject.AddComponent<AudioSource>();
		radio.Play();
		menu.LoadView("Loading");
		Assert.Equal((false, "banner_load_level", true), (radio.isPlaying, iAD.shownBanner, Master.Paused));
		// Completed unpauses the game only here, after the level is marked started.
		level.Started = true;
		loading.Completed();
		Assert.False(Master.Paused);
	}

	[Fact]
	public void Replay_PartThumbCameraBack()
	{
		MenuView win = View<MenuView>("Win");
		var replay = View<MenuViewReplay>("Replay");
		replay.ThumbReplay = new GameObject().transform;
		replay.BtnRecStart = replay.BtnRecStop = new GameObject();
		menu.gameObject.AddComponent<UIRoot>();
		// The UIRoot and the small scale set the coordinate space that the thumb position is
		// checked against.
		menu.transform.localScale = Vector3.one * 0.002f;
		Add<InputManager>();
		var level = Add<Level_Replay>();
		Transform aircraft = (level.ActiveAircraft = Add<Aircraft>()).transform;
		level.Cameras = new[] { Add<Camera>(), Add<Camera>() };
		// Ten frames with x = 1..10. replay_play3Click puts the aircraft on the frame at x = 5,
		// and Back leaves it on the last frame at x = 10.
		for (int i = 1; i <= 10; i++)
		{
			level.Frames.Add(new ObjectFrame { position = new Vector3(i, 0, 0) });
		}
		Master.GameState = eGameState.WIN;
		menu.LoadView("Replay");
		replay.replay_play3Click();
		Assert.Equal(5f, aircraft.position.x);
		replay.PlayPause();
		// View() followed by one step moves the level to camera index 1, the second camera.
		replay.View();
		EngineHost.Step();
		Assert.Equal(-172.98f, replay.ThumbReplay.localPosition.x, 1);
		Assert.Equal(1, level.currentCamera);
		replay.Back();
		Shows(win);
		Assert.Equal(10f, aircraft.position.x);
	}

	MenuViewCyvavanAds Ads(string ads)
	{
		// The ad definition is read from PlayerPrefs, so it has to be stored before the view
		// loads.
		PlayerPrefs.SetString("CyvavanAds", ads);
		var view = View<MenuViewCyvavanAds>("Ads");
		view.LblTitle = Add<UILabel>();
		view.LblDescription = Add<UILabel>();
		view.BtnTexture = Add<UITexture>();
		// The texture starts clear, so turning white after a step shows that the icon file was
		// loaded.
		view.BtnTexture.color = Color.clear;
		menu.LoadView("Ads");
		return view;
	}

	[Fact]
	public void CyvavanAds_LanguageUrlIcon()
	{
		Master.CurrentLanguage = "italian";
		// Lines of key=value pairs. The title uses the Italian entry, the description falls back
		// to English, and "a=b" stays whole, so only the first '=' splits a line.
		var ads = Ads("title_english=Fly\ntitle_italian=Vola\ndescription_english=a=b\nurl=http://ads.test\nicon=file://" + AppContext.BaseDirectory + "Resources/rworld/textures/peak.png");
		Assert.Equal(("Vola", "a=b"), (ads.LblTitle.text, ads.LblDescription.text));
		Assert.True(PlayerPrefs.HasKey("CyvavanAdsViewedDate"));
		EngineHost.Step();
		Assert.Equal(Color.white, ads.BtnTexture.color);
		ads.LinkClick();
		ads.NextClick();
		Assert.Equal(("http://ads.test", "menu"), (Application.lastOpenedURL, Application.loadedLevelName));
		// This definition has two url keys and no title. After loading it, the stored definition
		// is gone from PlayerPrefs.
		Ads("url=a\nurl=b");
		Assert.False(PlayerPrefs.HasKey("CyvavanAds"));
	}

	[Theory]
	[InlineData(typeof(MenuViewWithScenarios))]
	[InlineData(typeof(MenuViewFlightSimulator))]
	public void Scenarios_LockedUntilBought(Type type)
	{
		MenuView home = View<MenuView>("Home");
		// Both InlineData types are cast to MenuViewWithScenarios, so each must be assignable to
		// it.
		var view = (MenuViewWithScenarios)Add(type, menu, false, "Scenarios");
		view.scenariosMenus = new[] { Add<UI.ScenarioMenu>(), Add<UI.ScenarioMenu>() };
		for (int i = 0; i < 2; i++)
		{
			view.scenariosMenus[i].productID = i + 1;
			view.scenariosMenus[i].locker = new GameObject();
		}
		// Only product 2 is marked purchased: the locker for product 1 stays visible and the one
		// for product 2 is hidden.
		ProductScenarioInformations.MarkPurchasedForTest(2);
		menu.LoadView("Scenarios");
		Assert.Equal((true, false), (view.scenariosMenus[0].locker.activeSelf, view.scenariosMenus[1].locker.activeSelf));
		view.Home();
		Shows(home);
	}
}
