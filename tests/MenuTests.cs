/*
 * Drives the game with scripted commands and checks the menu layer: the loading screen and its
 * hand-over to GamePlay, the music and effects toggles and their saved prefs, the mode and panel
 * buttons, the energy steps that Play spends and time refills, and the intro dialogue. Each test
 * starts a scene through the GameTest base, sometimes seeding PlayerPrefs with Float or Int
 * entries. It then advances the scene with Play commands such as waits, clicks and toggles, and
 * asserts on components and objects looked up by name. Play returns the text printed while its
 * commands ran, so log lines can be matched in it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 5: launch, settings, mode, energy, story intro.
public class MenuTests : GameTest
{
	[Fact]
	public void LaunchLoadsGamePlayAndShowsTheMenu()
	{
		Start("Loading");
		string printed = Play("wait 0.1");
		// One tenth of a second in, the printed load progress has already reached 0.3.
		Assert.Contains("Loaded : 0.3", printed);
		Play("wait 2");
		// The load holds at 0.9 until Next lets the scene switch in.
		Assert.Equal("Loading", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		// The skull image's fill mirrors the held progress and is compared to three decimal
		// places.
		Assert.Equal(0.9f, Find<Image>("SkullFill").fillAmount, 3);
		// The two-second wait gives the scene switch time to finish before the active scene is
		// read.
		Play("click NextButton", "wait 2");
		Assert.Equal("GamePlay", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		// With no saved prefs, the hand starts at level 1 with 0 of 400 wisps and no kills.
		Assert.Equal("level : 1", Find<Text>("HandLevel").text);
		Assert.Equal("0 / 400 wisps", Find<Text>("XP").text);
		Assert.Equal("kills: 0", Find<Text>("MenuKills").text);
		Assert.Equal(1, PlayerPrefs.GetInt("PPLoggedIn"));
		Assert.Contains("OnInitialized: PASS", Printed);
		Assert.Contains("[ads] interstitial loaded", Printed);
		// The hand's entry object ends within half a unit of x = -6.
		Assert.InRange(Object("HandEntry").transform.position.x, -6.5f, -5.5f);
	}

	[Fact]
	public void SettingsTogglesSaveMarkAndMute()
	{
		Start();
		// The first toggle of each switch turns it off, which is saved as 0 and shown by its off
		// line.
		Play("wait 1", "toggle MusicToggle", "toggle SfxToggle");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sfx"));
		Assert.True(Object("OffLine_Music").activeSelf);
		Assert.True(Object("OffLine_SFX").activeSelf);
		// Turning music off mutes both background sources, the menu one and the gameplay one.
		Assert.True(Find<AudioSource>("MenuBG").mute);
		Assert.True(Find<AudioSource>("GameplayBG").mute);
		Play("toggle MusicToggle");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.False(Object("OffLine_Music").activeSelf);
		Assert.False(Find<AudioSource>("MenuBG").mute);
		// A relaunch keeps the saved choices.
		Relaunch();
		Play("wait 1");
		Assert.Equal(0, PlayerPrefs.GetInt("Sfx"));
		Assert.True(Object("OffLine_SFX").activeSelf);

		// The 0.6 s waits let the panel animation finish before activeSelf is checked.
		Play("click SettingsOpen", "wait 0.6");
		Assert.True(Object("Settings").activeSelf);
		Play("click SettingsBack", "wait 0.6");
		Assert.False(Object("Settings").activeSelf);
	}

	[Fact]
	public void ModeButtonsSwitchHighlightsAndPanelsCloseEachOther()
	{
		Start();
		Play("wait 1", "click EndlessMode");
		// EndlessMode clears StoryMode on the ModeChanger singleton and sets the play panel's PLAY
		// bool; StoryMode clears that bool again.
		Assert.False(ModeChanger.instance.StoryMode);
		Assert.True(Object("EndlessSelected_Highlight").activeSelf);
		Assert.False(Object("StorySelected_Highlight").activeSelf);
		Assert.True(Find<Animator>("PlayPanel").GetBool("PLAY"));
		Play("click StoryMode");
		Assert.True(Object("StorySelected_Highlight").activeSelf);
		Assert.False(Find<Animator>("PlayPanel").GetBool("PLAY"));

		// Opening the settings, leaderboard or mode panel clears the bool of the panel opened
		// before it, so only one stays open.
		Play("click SettingsButton");
		Assert.True(Find<Animator>("SettingsButtons").GetBool("Sett"));
		Play("click LeaderBoardButton");
		Assert.False(Find<Animator>("SettingsButtons").GetBool("Sett"));
		Assert.True(Find<Animator>("LeaderBoardButtons").GetBool("LB"));
		Play("click ModeButton");
		Assert.False(Find<Animator>("LeaderBoardButtons").GetBool("LB"));
		Assert.True(Find<Animator>("ModeChange").GetBool("MC"));
	}

	/// <summary>
	/// Seconds since local midnight, the same scale as the saved TAD due time; it falls back to 0
	/// at midnight.
	/// </summary>
	static float Now { get { return (float)System.DateTime.Now.TimeOfDay.TotalSeconds; } }

	[Fact]
	public void PlaySpendsOneEnergyStepThenStartsThePlayTransition()
	{
		// Five steps, with the next refill due 8 s from now; the timer under step 5 shows zero
		// minutes.
		Start("GamePlay", Float("InitialStep", 5), Float("TAD", Now + 8));
		Play("wait 1");
		Assert.StartsWith("0:", Find<Text>("EnergyTimer5").text);
		Play("click Play", "wait 3");
		// Starting play spends exactly one step, 5 becomes 4.
		Assert.Equal(4f, PlayerPrefs.GetFloat("InitialStep"));
		Assert.True(MenuAnim.Instance.gameplayReady);
		Assert.True(Object("InGameCanvas").activeSelf);
	}

	[Fact]
	public void PlayWithOneStepLeftStaysInTheMenu()
	{
		// With a single step left, Play neither spends it nor opens the in-game canvas.
		Start("GamePlay", Float("InitialStep", 1), Float("TAD", Now + 8));
		Play("wait 1", "click Play", "wait 3");
		Assert.Equal(1f, EnergyBar.Instance.currentStep);
		Assert.False(Object("InGameCanvas").activeSelf);
	}

	[Fact]
	public void EnergyCatchesUpOneStepPerTenSecondsAway()
	{
		Start("GamePlay", Float("InitialStep", 3), Float("TAD", Now - 37));
		Play("wait 0.1");
		// Three steps for 37 s away, one for the refill that was due; the next is due in the same 10 s.
		Assert.Equal(7f, EnergyBar.Instance.currentStep);
		// The next refill is saved between 9 and 10 s ahead of now.
		Assert.InRange(PlayerPrefs.GetFloat("TAD") - Now, 9f, 10f);
		// The timer under the seventh step shows 9 whole seconds left.
		Assert.Equal("0:9", Find<Text>("EnergyTimer7").text);
		// A due time further ahead than TimeToAdd is yesterday's, seen after midnight: the full catch-up.
		Start("GamePlay", Float("InitialStep", 3), Float("TAD", (Now + 3600) % 86400));
		// Starting again from 3 steps, this catch-up reaches 11.
		Play("wait 0.1");
		Assert.Equal(11f, EnergyBar.Instance.currentStep);
	}

	[Fact]
	public void IntroDialogueStepsOnNextAndItsEndReturnsToTheMenu()
	{
		Start();
		Play("wait 1", "click Intro", "wait 1");
		Assert.StartsWith("huhahaha", Find<Text>("DeathDialogue").text);
		// Shell.Execute returns false because Next cannot be clicked yet, one second into the
		// dialogue; after another second it can.
		Assert.False(Shell.Execute("click Next"));
		Play("wait 1", "click Next", "wait 2.5");
		Assert.StartsWith("apocalypse", Find<Text>("HandDialogue").text);
		Play("click Next", "wait 1.5", "click Next", "wait 1.5");
		Assert.Equal("good luck with that!!", Find<Text>("HandDialogue").text);
		Play("click Next", "wait 2");
		Assert.False(Object("StoryCanvas").activeSelf);
		// Ending the dialogue saves FirstRun as 1, hides the story canvas and brings back the menu
		// canvas.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstRun"));
		Assert.True(Object("MenuCanvas").activeSelf);
	}
}
