/*
 * Covers the test tools and the Menu scene: keyboard cheats and cheat buttons, camera zoom on G
 * and H, the debug panel's dropdown with its linked value field and slider, the Menu scene's
 * sliding and scaling panels and level buttons, several small helpers, and the cipher panel's
 * round trip. Active and Slot read how active an object is in the hierarchy and the anchored
 * position of its RectTransform. With them a panel tween can be checked halfway and again at rest.
 * As elsewhere, each test starts a scene, drives it with Play commands and asserts on components
 * found by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 21, 22, 24, 25: test tools, the Menu scene, the small helpers, the cipher.
public class ToolsTests : GameTest
{
	static bool Active(string name) { return Object(name).activeInHierarchy; }
	static Vector2 Slot(string name) { return ((RectTransform)Object(name).transform).anchoredPosition; }

	[Fact]
	public void CheatsRefillLifeToggleTheShieldZoomAndLevitate()
	{
		Start("GamePlay", Int("InGameTutorial", 1));
		// The eight-second wait lets the first enemy reach and hit the hand.
		Play("wait 2", "click Play", "wait 2", "click StoryStart", "wait 8");
		float hurt = Events._Inst.handLife;
		Assert.True(hurt < 100, "the first enemy has hit the hand");
		// A press of one frame or so adds 5 life.
		Play("hold F 0.02");
		Assert.Equal(hurt + 5, Events._Inst.handLife);
		// Five a frame while under the hand's health: it stops at most four past it.
		Play("hold F 1");
		Assert.InRange(Events._Inst.handLife, 100f, 104f);
		Play("click ShieldCheat");
		Assert.Equal("Shield = ON", Find<Text>("ShieldCheatText").text);
		Play("click ShieldCheat");
		Assert.Equal("Shield = OFF", Find<Text>("ShieldCheatText").text);
		Play("hold G 0.5");
		// Holding G for half a second shrinks the camera's units size from 16 to 14; H for the
		// same time grows it back to 16.
		Assert.Equal(14f, Find<ResolutionSetter>("MainCamera").UnitsSize, 3);
		Play("hold H 0.5");
		Assert.Equal(16f, Find<ResolutionSetter>("MainCamera").UnitsSize, 3);
		Play("hold Space 0.02");
		Assert.True(Events._Inst.startEnemyLevitate);
	}

	[Fact]
	public void ZoomStopsPastItsBoundsAndComesBackToWhereTheCameraStarted()
	{
		Start("GamePlay");
		Play("wait 2", "hold G 3");
		GameObject cam = Object("MainCamera");
		ResolutionSetter size = cam.GetComponent<ResolutionSetter>();
		// It zooms while above 12, so the last step ends just under it; the camera walks toward the hand meanwhile.
		Assert.InRange(size.UnitsSize, 11.9f, 12f);
		// Meanwhile the camera has moved to about x = -3.
		Assert.InRange(cam.transform.position.x, -3.1f, -2.9f);
		// The orthographic size is the units size over the 800/480 aspect, halved; a size of 12
		// gives 12 / 1.667 / 2 = 3.6.
		Assert.Equal(size.UnitsSize / (800f / 480f) / 2, cam.GetComponent<Camera>().orthographicSize, 3);
		Play("hold H 4");
		// Zooming out stops a little past 19, and the camera is back at the origin.
		Assert.InRange(size.UnitsSize, 19f, 19.1f);
		Assert.Equal(Vector3.zero, cam.transform.position);
	}

	[Fact]
	public void DebugPanelFollowsItsDropdownAndTheFieldAndSliderFollowEachOther()
	{
		Start("GamePlay");
		Play("wait 0.1", "choose PanelDropdown 1");
		// Dropdown entries 0, 1 and 2 show the value, hand and cipher panels in turn; entry 5
		// shows none of them.
		Assert.Equal(new[] { false, true, false }, new[] { Active("ValuePanel"), Active("HandPanel"), Active("CipherPanel") });
		Play("choose PanelDropdown 5");
		Assert.Equal(new[] { false, false, false }, new[] { Active("ValuePanel"), Active("HandPanel"), Active("CipherPanel") });
		Play("choose PanelDropdown 0", "type ValueField 7.5");
		Slider slider = Find<Slider>("ValueSlider");
		Assert.Equal(7.5f, slider.value);
		// Text that does not parse as a number leaves the slider where it was.
		Play("type ValueField seven");
		Assert.Equal(7.5f, slider.value);
		// Past the slider's end: the slider stops at it and writes its value back.
		Play("type ValueField 50");
		Assert.Equal(10f, slider.value);
		Assert.Equal("10", Find<InputField>("ValueField").text);
		Play("slide ValueSlider 3");
		Assert.Equal("3", Find<InputField>("ValueField").text);
		Play("click StartTesting");
		// StartTesting hides its own button, sets Literals.startGame and starts the hand's
		// gameplay animation.
		Assert.False(Active("StartTesting"));
		Assert.True(Literals.startGame);
		Assert.True(Events._Inst.anim.GetBool("GamePlayStarted"));
	}

	[Fact]
	public void MenuPanelSlidesInAndOutAndALevelStartsStoryAtItsTier()
	{
		// Seeds a launch that is not the first, two unlocked levels and a finished tutorial.
		Start("Menu", Int("FirstLaunch", 1), Int("LevelsUnlocked", 2), Int("InGameTutorial", 1));
		Play("wait 0.1", "click StoreButton", "wait 0.3");
		// Mid-tween, the store sits between its hidden y of -480 and its rest at 0.
		Assert.InRange(Slot("Store").y, -479f, -1f);
		Play("wait 0.3");
		Assert.Equal(Vector2.zero, Slot("Store"));
		Play("click StoreClose", "wait 0.5");
		// Closing slides the store back to -480; it stays active until about 0.12 s later.
		Assert.Equal(new Vector2(0, -480), Slot("Store"));
		Assert.True(Active("Store"));
		Play("wait 0.12");
		Assert.False(Active("Store"));

		Play("click Play", "wait 0.6", "click Level2", "wait 0.1");
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		Play("wait 2", "click Play", "wait 2", "click StoryStart", "wait 1.5");
		// Level 2 starts the story at tier index 1, shown as difficulty=2.
		Assert.Equal(1, GamePlayScene.StoryEnemies.d);
		Assert.Equal("difficulty=2", Find<Text>("Difficulty_Text").text);
	}

	[Fact]
	public void FirstLaunchOpensLevelOneAndEachPanelComesAndGoesItsWay()
	{
		Start("Menu");
		Play("wait 0.1");
		Assert.True(Object("Level1").GetComponent<Button>().interactable);
		Assert.False(Object("Level2").GetComponent<Button>().interactable);
		// With no prefs, the first launch saves one unlocked level, so only Level1 can be clicked.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsUnlocked"));

		Play("click Play", "wait 0.25");
		// The play menu scales up from zero and is halfway there after 0.25 s.
		Assert.InRange(Object("PlayMenu").transform.localScale.x, 0.1f, 0.9f);
		Play("wait 0.3", "click PlayClose", "wait 0.5");
		Assert.Equal(Vector3.zero, Object("PlayMenu").transform.localScale);
		Play("wait 0.12");
		Assert.False(Active("PlayMenu"));

		// Credits opened from settings stay when settings close; the leaderboard has no tween and only hides.
		Play("click SettingsButton", "wait 0.6", "click SettingsCredits", "click SettingsClose", "wait 0.7");
		// Closing settings slides them out to x = -800 and hides them, while the credits opened
		// from them stay at rest.
		Assert.False(Active("Settings"));
		Assert.Equal(new Vector2(-800, 0), Slot("Settings"));
		Assert.Equal(Vector2.zero, Slot("Credits"));
		Play("click CreditsClose", "click LeaderboardButton", "click LeaderboardClose", "wait 0.5");
		Assert.True(Active("Leaderboard"));
		Play("wait 0.12");
		Assert.False(Active("Leaderboard"));

		Play("click Message", "wait 0.4");
		// The message button shows a popup at full scale that shrinks back to zero on its own
		// after about two seconds.
		Assert.Equal("Coming soon", Find<Text>("PopupText").text);
		Assert.Equal(Vector3.one, Object("Popup").transform.localScale);
		Play("wait 2.1");
		Assert.Equal(Vector3.zero, Object("Popup").transform.localScale);
		Play("click Exit");
		// Exit asks the shell to quit.
		Assert.True(Shell.Quit);
	}

	[Fact]
	public void SmallHelpersEndWhatTheirClipsAndButtonsSay()
	{
		Start("GamePlay");
		Events._Inst.CameraAnim.SetBool("Gameplay", true);
		Play("wait 1.1");
		// The camera's Gameplay bool is cleared within 1.1 s, when its clip ends.
		Assert.False(Events._Inst.CameraAnim.GetBool("Gameplay"));
		// The menu's health stat flashes as the hand comes in; its white clip ends it.
		while (!Active("HealthStatAnim")) Play("wait 0.02");
		Play("wait 0.82");
		Assert.False(Active("HealthStatAnim"));

		Play("click HelpOn", "click PageUp3", "wait 0.6");
		// Paging up from page 3 slides the help left and shows page 4 in place of page 3.
		Assert.True(Object("HelpSlides").GetComponent<Animator>().GetBool("SlideLEFT"));
		Assert.False(Active("HelpPage3"));
		Assert.True(Active("HelpPage4"));
		Play("click HelpOff", "toggle Cam2", "click ShowError");
		// HelpOff clears the slide-up bool, the Cam2 toggle sets the camera's CAM2 bool, and 1.6 s
		// after ShowError the error text's Show bool is cleared again.
		Assert.False(Object("HelpSlides").GetComponent<Animator>().GetBool("SlideUP"));
		Assert.True(Events._Inst.CameraAnim.GetBool("CAM2"));
		Play("wait 1.6", "click TimeStop");
		Assert.False(Object("ErrorText").GetComponent<Animator>().GetBool("Show"));
		// TimeStop and TimeGo set the time scale to 0 and back to 1.
		Assert.Equal(0f, Time.timeScale);
		Play("click TimeGo");
		Assert.Equal(1f, Time.timeScale);

		ValueManager values = Find<ValueManager>("ValueManager");
		// The value manager keeps a pool of five popups, all inactive, under the ValuePopups
		// object.
		Assert.Equal(5, values.valuesManager.Count);
		Assert.All(values.valuesManager, v => Assert.Equal("ValuePopups", v.transform.parent.gameObject.name));
		Assert.All(values.valuesManager, v => Assert.False(v.activeSelf));
		// Each popup taken is a separate object, placed at its target's position with the given
		// text and font size.
		GameObject one = values.GetAValueManager(Object("HandEntry_Pos"), "+3", 30), two = values.GetAValueManager(Object("HandPreEntry_Pos"), "+5", 40);
		Assert.NotSame(one, two);
		Assert.Equal(new[] { "+3", "+5" }, new[] { one.GetComponentInChildren<Text>().text, two.GetComponentInChildren<Text>().text });
		Assert.Equal(40, two.GetComponentInChildren<Text>().fontSize);
		Assert.Equal(new[] { -6f, -12f }, new[] { one.transform.position.x, two.transform.position.x });
		for (int i = 0; i < 3; i++) Assert.NotNull(values.GetAValueManager(one, "+1", 30));
		// Two popups and three more use up all five, so the sixth request returns null; the pool
		// does not grow.
		Assert.Null(values.GetAValueManager(one, "+1", 30));
		// Past its pad, the falling 3D body faces straight down.
		Assert.True(Vector3.Distance(Object("RotationArrow").transform.forward, new Vector3(0, -1, 0)) < 0.01f);
	}

	[Fact]
	public void ALineTypedInTheCipherPanelComesBackDecrypted()
	{
		Start("GamePlay");
		Play("wait 0.1", "choose PanelDropdown 2", "type PlainField Hand, 5 wisps!");
		string encrypted = Find<Text>("Encrypted").text;
		Assert.Equal("Hand, 5 wisps!", Find<Text>("Decrypted").text);
		// Encryption keeps the length, 14 chars in and out.
		Assert.Equal(14, encrypted.Length);
		// Each char is shifted by one of four offsets in turn, the fifth reusing the first.
		Assert.Equal(new[] { 'H' + 11111, 'a' + 2222, 'n' + 3333, 'd' + 4444, ',' + 11111 },
			new[] { (int)encrypted[0], encrypted[1], encrypted[2], encrypted[3], encrypted[4] });
		// A char near the top wraps past 16 bits and still comes back.
		Play("type PlainField \uffeeA");
		// 0xffee + 11111 is 76629, past 16 bits; the stored char is 76629 - 65536 = 11093.
		Assert.Equal((char)(0xffee + 11111 - 0x10000), Find<Text>("Encrypted").text[0]);
		Assert.Equal("\uffeeA", Find<Text>("Decrypted").text);
	}
}
