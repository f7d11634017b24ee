/*
 * Tests for single menu and HUD widgets. Each builds its component with MenuTests.Add, wires the
 * fields by hand (once through reflection) and advances the engine host. It then checks labels,
 * colors, transforms, PlayerPrefs or textures. The constructor resets the same statics that
 * MenuTests resets. On adds a component beside an existing one on the same GameObject, and L makes
 * a bare UILabel.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static MenuTests;

public class MenuWidgetTests
{
	public MenuWidgetTests()
	{
		EngineHost.Reset();
		Localization.language = Master.CurrentLanguage = "english";
		ProductScenarioInformations.ResetForTest();
		TargetTag.AllTargetTags.Clear();
	}

	/// <summary>
	/// Used for widgets that act on another component of their own object, such as a UILabelWriter
	/// on a label.
	/// </summary>
	static T On<T>(Component c) where T : Component => c.gameObject.AddComponent<T>();

	static UILabel L(Component parent = null) => Add<UILabel>(parent);

	[Fact]
	public void Suggerimento_AnimatedTitle()
	{
		var s = Add<MenuSuggerimentoManager>();
		s.texture = Add<UITexture>();
		s.backgroundImage = new GameObject();
		UILabel title = L(), text = L();
		s.challengerTitle = On<UILabelWriter>(title);
		s.challengerText = On<UILabelWriter>(text);
		s.initFromSuggerimento(2, 5, true);
		// Mission 2 and challenge 5 give the key "suggesting0205", with both numbers padded to two
		// digits. The texture is 180 high, the background is hidden and the title is anchored 16
		// from the left.
		Assert.Equal((180, false, 16, "suggesting0205"), (s.texture.height, s.backgroundImage.activeSelf, title.leftAnchor.absolute, text.text));
		EngineHost.Step(0.25f);
		// The writer reveals the title over time: 0.25 s in, only the first eight characters
		// ("mission0") show, and 0.5 s later the whole key does.
		Assert.Equal("mission0", title.text);
		EngineHost.Run(0.5f);
		Assert.Equal("mission0205_title", title.text);
	}

	[Theory]
	[InlineData(75.5f, "TIME: 1:15.50", "COMPLETED")]
	[InlineData(0f, "", "")]
	public void Boxes_SavedTime(float time, string missionText, string tutorialText)
	{
		// The key is "time_" plus MissionID. Both boxes read it when they are activated, which is
		// why they are created inactive.
		PlayerPrefs.SetFloat("time_m", time);
		var mission = Add<MissionBox>(null, false);
		var tutorial = Add<TutorialBox>(null, false);
		mission.MissionID = tutorial.MissionID = "m";
		mission.LblTime = L();
		tutorial.LblTime = L();
		mission.SprLocked = Add<UISprite>();
		Add<UIButton>(mission);
		mission.gameObject.SetActive(true);
		tutorial.gameObject.SetActive(true);
		// 75.5 s shows as 1 minute 15.50 seconds on the mission box and "COMPLETED" on the
		// tutorial box. A stored time of 0 leaves both labels empty.
		Assert.Equal((missionText, tutorialText), (mission.LblTime.text, tutorial.LblTime.text));
	}

	[Fact]
	public void TutorialMark_NextHint()
	{
		// The stored progress (1) equals the hint's seq, so the sprite shows on activation.
		PlayerPrefs.SetInt("tut", 1);
		var hint = On<TutorialFlightSimulator>(Add<UISprite>(null, false));
		hint.key = "tut";
		hint.seq = 1;
		hint.gameObject.SetActive(true);
		Assert.True(hint.GetComponent<UISprite>().enabled);
		hint.SendMessage("TutorialMark");
		hint.gameObject.SetActive(false);
		hint.gameObject.SetActive(true);
		// TutorialMark advances the stored value to 2. After reactivation seq 1 no longer matches,
		// so the sprite is hidden.
		Assert.Equal((2, false), (PlayerPrefs.GetInt("tut"), hint.GetComponent<UISprite>().enabled));
	}

	[Fact]
	public void MoreBox_Click()
	{
		var box = Add<MoreBox>();
		box.TexIcon = Add<UITexture>();
		box.LblTitle = L();
		box.LblDescription = L();
		box.LoadItem("none", "Flight", "Fly");
		box.ItemClick();
		// The click logs a design event carrying the item title and opens a URL.
		Assert.Equal("Flight", RAnalytics.designEvents[^1][2]);
		Assert.Equal("http://www.cyvavan.com", Application.lastOpenedURL);
	}

	[Theory]
	[InlineData(0, "|9||")]
	[InlineData(1, "-25%||6|9")]
	[InlineData(2, "-0%|6||")]
	public void PriceBox_Forms(int form, string shown)
	{
		var box = Add<PriceBoxScript>();
		UILabel[] labels = { L(), L(), L(), L() };
		// The loop fills the first five returned private instance fields. Index 0 gets label 0's
		// GameObject, and indexes 1 to 4 get labels 0 to 3, so label 0 is set both as an object
		// and as a label.
		FieldInfo[] fields = typeof(PriceBoxScript).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
		for (int i = 0; i < 5; i++)
		{
			fields[i].SetValue(box, i == 0 ? labels[0].gameObject : labels[i - 1]);
		}
		// The form picks one of the three Init overloads. For example, Init(25, "6", "9") shows
		// "-25%" on label 0, hides label 1, and puts 6 and 9 on labels 2 and 3.
		new System.Action[] { () => box.Init("9"), () => box.Init(25, "6", "9"), () => box.Init(0, "6") }[form]();
		// Inactive labels count as empty, so the joined string records both visibility and text.
		Assert.Equal(shown, string.Join("|", System.Array.ConvertAll(labels, l => l.gameObject.activeSelf ? l.text : "")));
	}

	[Theory]
	[InlineData("italian", "Italiano", "COMPLETATO")]
	[InlineData("english", "English", "COMPLETED")]
	public void SelectLanguage_Relabels(string language, string name, string completed)
	{
		var settings = Add<MenuViewSettings>();
		settings.languageLabel = L();
		Add<ControlRemapping>().labels = new[] { L() };
		// The remapping label's name works as its text key, so it is translated again when the
		// language changes ("COMPLETATO" in Italian).
		ControlRemapping.instance.labels[0].name = "COMPLETED";
		var button = Add<Setting_SelectLanguage>();
		button.manager = settings;
		button.LanguageTarget = language;
		button.SendMessage("OnClick");
		// The click switches the global language and shows its name in that language on the
		// settings label.
		Assert.Equal((language, name, completed), (Master.CurrentLanguage, settings.languageLabel.text, ControlRemapping.instance.labels[0].text));
	}

	[Fact]
	public void FastLandResult_Report()
	{
		PlayerPrefs.SetInt("StatBestScore", 500);
		var run = new FastLand();
		run.AddLand("VRMM", 100);
		// 100 points is below the stored best of 500, so the first landing is not a record.
		Assert.False(run.NewRecord);
		run.AddLand("VRMG", 80);
		Master.currentPlayBox = new PlayBox { fastland = run };
		var result = Add<FastLandResultManager>();
		result.resultText = L();
		result.group1 = L();
		result.group2 = L();
		result.currentPoint = L();
		result.newRecords = L();
		result.InitForSuccessLanding();
		// Airports and scores are joined with newlines, and the points are their sum: 100 + 80 =
		// 180. That is still under 500, so the new-record label stays hidden.
		Assert.Equal(("Landed! Well done.", "VRMM\nVRMG", "100\n80", "Points: 180"), (result.resultText.text, result.group1.text, result.group2.text, result.currentPoint.text));
		Assert.False(result.newRecords.gameObject.activeSelf);
		result.InitForFailLanding();
		Assert.Equal("Landing failed", result.resultText.text);
	}

	[Fact]
	public void DamageLevel_Lock()
	{
		var level = Add<UIWidget>();
		var collider = On<Collider>(level);
		var toggle = On<UIToggle>(level);
		var locker = Add<FastlandDamageLevel>(level, false);
		locker.minimumScenarioPurchased = 2;
		ProductScenarioInformations.MarkPurchasedForTest(1);
		locker.gameObject.SetActive(true);
		// With only product 1 marked, the level is dimmed to alpha 0.4 and both its collider and
		// toggle are disabled.
		Assert.Equal((0.4f, false, false), (level.color.a, collider.enabled, toggle.enabled));
		locker.gameObject.SetActive(false);
		ProductScenarioInformations.MarkPurchasedForTest(9);
		locker.gameObject.SetActive(true);
		// After product 9 is also marked, reactivation restores alpha 1 and input, and the locker
		// deactivates its own object.
		Assert.Equal((1f, true, true, false), (level.color.a, collider.enabled, toggle.enabled, locker.gameObject.activeSelf));
	}

	[Fact]
	public void NavigationSwitch_Distances()
	{
		Add<StateManager>().AircraftPosition = new Vector3(0, 0, 1000);
		TargetTag main = Add<TargetTag>(), waypoint = Add<TargetTag>(null, false);
		main.IsMainTarget = true;
		// The aircraft is at z = 1000, so the main target is √(3000² + 4000²) = 5000 away ("5.0
		// km") and the waypoint is 1500 away ("1.5 km").
		main.transform.position = new Vector3(3000, 0, 5000);
		waypoint.Name = "wp";
		waypoint.IsWaypoint = true;
		waypoint.transform.position = new Vector3(0, 0, 2500);
		waypoint.gameObject.SetActive(true);
		var nav = Add<GUI_NavigationManager_Switch>(null, false);
		nav.missionTargetLabel = L();
		nav.customTargetLabel = L();
		UILabel mission = L(), custom = L();
		nav.missionTargetDistanceLabel = On<GUI_Target_Distance_Mission_Label>(mission);
		nav.customTargetDistanceLabel = On<GUI_Target_Distance_Custom_Label>(custom);
		nav.gameObject.SetActive(true);
		EngineHost.Step();
		Assert.Equal(("5.0 km", " - - -"), (mission.text, custom.text));
		// OnSwitch swaps which label gets the distance. The other label shows dashes.
		nav.OnSwitch();
		EngineHost.Step();
		Assert.Equal((" - - -", "1.5 km"), (mission.text, custom.text));
	}

	[Fact]
	public void LabelLamp_Blend()
	{
		var lamp = On<NGUILabelLamp>(L());
		lamp.from = Color.black;
		lamp.to = Color.white;
		EngineHost.Step(1f);
		// From black to white, one second in, the red channel sits partway between, checked to
		// three decimals.
		Assert.Equal(0.2919f, lamp.GetComponent<UILabel>().color.r, 3);
	}

	[Fact]
	public void PanelFade_EndMessage()
	{
		var panel = Add<UIPanel>(null, false);
		var fade = On<PanelSimpleFade>(panel);
		fade.AtEndTargetObject = Add<MenuViewExit>().gameObject;
		fade.AtEndTargetMessage = "Exit";
		panel.gameObject.SetActive(true);
		// The fade still advances with a time scale of 0. The first step starts it, and each 0.5 s
		// step lowers alpha by 0.5.
		Time.timeScale = 0f;
		EngineHost.Step();
		EngineHost.Step(0.5f);
		Assert.Equal((0.5f, false), (panel.alpha, Application.quitRequested));
		EngineHost.Step(0.5f);
		// Once alpha reaches 0 the panel sends "Exit" to the target view, which requests the quit.
		Assert.Equal((0f, true), (panel.alpha, Application.quitRequested));
	}

	[Fact]
	public void LockerHider_Slide()
	{
		var hider = Add<LockerHider>();
		hider.locker = new GameObject().transform;
		hider.button = new GameObject().transform;
		hider.disabledCollider = Add<Collider>();
		// A linear curve, so one second of Run completes the slide.
		hider.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		EngineHost.Run(1f);
		// Hiding moves the button to x 1280 and the locker to (0, 3.5, 44), and disables the
		// collider. Setting isHide to false returns the locker to (0, 0.5, 4) and enables the
		// collider.
		Assert.Equal((1280f, new Vector3(0, 3.5f, 44), false), (hider.button.localPosition.x, hider.locker.localPosition, hider.disabledCollider.enabled));
		hider.isHide = false;
		EngineHost.Run(1f);
		Assert.Equal((new Vector3(0, 0.5f, 4), true), (hider.locker.localPosition, hider.disabledCollider.enabled));
	}

	[Fact]
	public void CenterOnSelected()
	{
		var panel = Add<UIPanel>(Add<UIRoot>());
		On<UIScrollView>(panel);
		var grid = Add<UICenterOnSelected>(panel, false);
		On<UICenterOnChild>(grid);
		UICamera.selectedObject = Add<UI.UIButtonKeysE>(grid).gameObject;
		Add<UI.UIButtonKeysE>(grid).transform.localPosition = new Vector3(300, 0, 0);
		grid.gameObject.SetActive(true);
		// The first selected child sits at the origin, so activation leaves the panel where it is.
		Assert.Equal(0f, panel.transform.localPosition.x);
		UICamera.selectedObject = grid.transform.GetChild(1).gameObject;
		grid.SendMessage("OnSelect");
		// Selecting the child at x 300 moves the panel to −300 and its clip centre to 300, keeping
		// the child in view.
		Assert.Equal((-300f, 300f), (panel.transform.localPosition.x, panel.clipRange.x));
	}

	[Fact]
	public void ScreenBlur_Texture()
	{
		var camera = Add<Camera>();
		camera.backgroundColor = Color.red;
		Add<Level_Replay>().Cameras = new[] { camera };
		var blur = Add<ScreenBlur>();
		EngineHost.Step();
		var shot = (Texture2D)Master.blurTexture;
		// After one step the capture from the level's camera is 320 wide and red, and the
		// ScreenBlur component no longer exists.
		Assert.Equal((320, false), (shot.width, (bool)blur));
		Assert.Equal(1f, shot.GetPixel(0, 0).r, 4);
		var background = Add<UITexture>();
		On<UseBlurerTexture>(background);
		// UseBlurerTexture hands the same captured texture to the UITexture next to it.
		Assert.Same(shot, background.mainTexture);
	}

	[Fact]
	public void ClippedPanel_ScalesChildren()
	{
		Screen.height = 1536;
		var control = On<SingleControlManager_ClippedPanel>(Add<UIPanel>());
		var child = Add<UIWidget>();
		control.clippedChild = new[] { new SingleControlManager_ClippedPanel.ManagedClippedChild { widget = child, sizeAndPosition = new Rect { x = 5, y = 6, width = 50, height = 40 } } };
		EngineHost.Step();
		// With Screen.height 1536 the reference rect is doubled: 50×40 becomes 100×80 and (5, 6)
		// becomes (10, 12).
		Assert.Equal((100, 80, new Vector3(10, 12, 0)), (child.width, child.height, child.transform.localPosition));
	}

	[Theory]
	[InlineData(2f, 4f)]
	[InlineData(1.5f, 5f)]
	public void TextureMenu_Aspect(float aspect, float size)
	{
		var camera = Add<Camera>();
		camera.aspect = aspect;
		var menu = Add<TextureMenu>(null, false);
		menu.BackCamera = camera;
		menu.gameObject.SetActive(true);
		// Activation puts the menu on layer 18 and sets the camera size from its aspect: 2 gives 4
		// and 1.5 gives 5.
		Assert.Equal((18, size), (menu.gameObject.layer, camera.orthographicSize));
	}
}
