/*
 * Plays story games to their end and checks what follows: the continue offer and its countdown,
 * the declined game-over panel with its count-up, records, screenshots, achievements, restart and
 * home, the pause panel, the ad lines in the game's output, and the scene loads. StartStory adds
 * InGameTutorial 1 to the prefs a test passes and clicks into a story game. FlickUntil flicks
 * until the kill count is reached. Die stops flicking until the game reports game over.
 * Screenshots are checked as numbered files in the test's own data folder.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 9, 10, 19, 20, 23: game over and continue, pause, ads, screenshots, scene changes.
public class GameEndTests : GameTest
{
	/// <summary>
	/// Checks activeInHierarchy, so an object counts as shown only when its parents are active too.
	/// </summary>
	static bool Active(string name) { return Object(name).activeInHierarchy; }
	static string Shown(string name) { return Find<Text>(name).text; }
	/// <summary>
	/// Screenshots are saved as FlickerScreen0.png, FlickerScreen1.png and so on; Shot(n) checks
	/// that file n exists.
	/// </summary>
	bool Shot(int n) { return File.Exists(Path.Combine(DataPath, "FlickerScreen" + n + ".png")); }

	void StartStory(params string[] prefs)
	{
		// Append puts the tutorial pref after whatever prefs the test passes.
		Start("GamePlay", prefs.Append(Int("InGameTutorial", 1)).ToArray());
		Play("wait 2", "click Play", "wait 2", "click StoryStart");
	}

	void FlickUntil(int kills)
	{
		// At most 80 rounds of half a second and a flick, about 40 s; the loop stops once the
		// score reaches the target, and the score may end above it.
		for (int i = 0; i < 80 && Events._Inst.YourScore < kills; i++) Play("wait 0.5", "click Flick");
		Assert.True(Events._Inst.YourScore >= kills);
	}

	// No more flicks: the enemies attack until the hand's life is gone.
	void Die()
	{
		// At most 300 waits of 0.2 s, a minute of play.
		for (int i = 0; i < 300 && !Events._Inst.GameOverB; i++) Play("wait 0.2");
		Assert.True(Events._Inst.GameOverB, "the enemies killed the hand");
	}

	[Fact]
	public void DeathOffersContinueWhichResumesWithFullLifeAndTheCountsKept()
	{
		StartStory(Int("HandLevel", 1), Int("TotalWispsCollected", 398));
		FlickUntil(3);
		Assert.True(GamePlayScene.KillTexts.KillTextAnim.GetBool("Start"), "the streak text of 3 kills");
		Die();
		Assert.True(Events._Inst.anim.GetBool("Death"));
		Assert.False(Active("ContinuePanel"));
		// The continue panel comes up only about 2 s after the death; the counts are read once it
		// shows, and the hand is hidden by then.
		Play("wait 2.1");
		int kills = Events._Inst.YourScore, wisps = Events._Inst.WispCount;
		Assert.True(Active("ContinuePanel"));
		Assert.False(Active("Hand"));
		// 398 + this game's wisps reach the level-1 threshold, 400: level 2, the rest kept.
		Assert.Equal(2, PlayerPrefs.GetInt("HandLevel"));
		// E.g. 5 wisps this game: 398 + 5 = 403 passes 400, so the level is 2 and 3 wisps are
		// kept.
		Assert.Equal(398 + wisps - 400, PlayerPrefs.GetInt("TotalWispsCollected"));

		// Continue counts 3, 2, 1 and go, one step a second, then hides the timer and the panel
		// and brings the hand back at full health with this game's kills and wisps kept.
		Play("click Continue", "wait 0.1");
		Assert.Equal("3", Shown("ContinueTimer"));
		Play("wait 1");
		Assert.Equal("2", Shown("ContinueTimer"));
		Play("wait 1");
		Assert.Equal("1", Shown("ContinueTimer"));
		Play("wait 1");
		Assert.Equal("go", Shown("ContinueTimer"));
		Play("wait 1");
		Assert.False(Active("ContinueTimer"));
		Assert.False(Active("ContinuePanel"));
		Assert.True(Active("Hand"));
		Assert.False(Events._Inst.GameOverB);
		Assert.Equal(HandBehaviour.Instance.HandHealth, Events._Inst.handLife);
		Assert.Equal(new[] { kills, wisps }, new[] { Events._Inst.YourScore, Events._Inst.WispCount });
		Assert.Equal("" + kills, Shown("Kills"));

		// The next death keeps the kills, and adds to the total only the wisps gathered since the continue.
		int total = PlayerPrefs.GetInt("TotalWispsCollected");
		Die();
		Play("wait 2.1");
		Assert.Equal(kills, Events._Inst.YourScore);
		Assert.Equal(total, PlayerPrefs.GetInt("TotalWispsCollected"));
	}

	[Fact]
	public void DecliningCountsUpRecordsAndRestartsAndOnlyAHigherScoreOrNewTotalCounts()
	{
		// TotalKills starts at 8, so two or more kills reach 10: enough for the amateur
		// achievement but not the devil hunter one.
		StartStory(Int("TotalKills", 8));
		FlickUntil(2);
		Die();
		Play("wait 2.1", "click NoThanks", "wait 0.5");
		int kills = Events._Inst.YourScore, wisps = Events._Inst.WispCount;
		Assert.False(Active("ContinuePanel"));
		Assert.True(Active("GameOver"));
		// Declining shows the interstitial at once; the kill text starts from 0 and counts up over
		// the next 2 s.
		Assert.Contains("[ads] interstitial shown", Printed);
		Assert.Equal("kills: 0", Shown("GOKills"));
		Play("wait 2");
		Assert.Equal("kills: " + kills, Shown("GOKills"));
		Assert.Equal("wisps: " + wisps, Shown("GOWisps"));
		Assert.Equal(8 + kills, PlayerPrefs.GetInt("TotalKills"));
		Assert.Equal("kills: " + (8 + kills), Object("MenuKills").GetComponent<Text>().text);
		Assert.True(Social.Achievements.ContainsKey(GPGSIds.achievement_amateur));
		Assert.False(Social.Achievements.ContainsKey(GPGSIds.achievement_devil_hunter));
		// The progress hand walks to the checkpoint of the tier reached and dies there.
		GameOver_hand hand = Find<GameOver_hand>("ProgressHand");
		Assert.False(hand.startProgress);
		Assert.True(Active("Cross"));
		// The hand must end within one unit short of the checkpoint at index
		// EnemyAssetManager.Instance.d + 1.
		Assert.InRange(hand.transform.position.x, hand.CheckPoints[EnemyAssetManager.Instance.d + 1].transform.position.x - 1, hand.CheckPoints[EnemyAssetManager.Instance.d + 1].transform.position.x);
		// A new record: saved, congratulated, and two screenshots 1.5 s after the panel opened.
		Assert.Equal(kills, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(new[] { "" + kills, "" + kills }, new[] { Shown("GameOver/Score"), Shown("GameOver/HighScore") });
		Assert.True(Active("Congrats"));
		Assert.True(Shot(0) && Shot(1) && !Shot(2));
		Assert.True(Active("RawImage"));

		// Double wisps: 20 more, in the game and in the total.
		Play("click DoubleWisps", "wait 1");
		Assert.Equal("wisps: " + (wisps + 20), Shown("GOWisps"));
		Assert.Equal(wisps + 20, PlayerPrefs.GetInt("TotalWispsCollected"));
		// Share takes two more shots, numbered on from the last ones: 2 and 3.
		Play("click Share");
		Assert.True(Shot(2) && Shot(3));

		// Restart zeroes the kills and wisps and sets life back to the hand's full health.
		Play("click Restart", "wait 3");
		Assert.False(Active("GameOver"));
		Assert.True(Active("Hand"));
		Assert.Equal(new[] { 0, 0 }, new[] { Events._Inst.YourScore, Events._Inst.WispCount });
		Assert.Equal("0", Shown("Kills"));
		Assert.Equal(HandBehaviour.Instance.HandHealth, Events._Inst.handLife);

		// A game of no kills: no record, no screenshot, no achievement again; the used interstitial is not ready.
		int total = PlayerPrefs.GetInt("TotalWispsCollected");
		Die();
		Play("wait 2.1", "click NoThanks", "wait 3");
		Assert.Contains("Interstitial is not ready yet", Printed);
		Assert.Equal("kills: " + kills, Shown("GOKills"));	// a count-up to 0 leaves the text as it was
		Assert.Equal(8 + kills, PlayerPrefs.GetInt("TotalKills"));
		Assert.Equal(kills, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(new[] { "0", "" + kills }, new[] { Shown("GameOver/Score"), Shown("GameOver/HighScore") });
		Assert.False(Active("Congrats"));
		Assert.False(Shot(4));
		// The search covers all output since the test began, so a single match means only the
		// first game unlocked an achievement.
		Assert.Single(Regex.Matches(Printed, "Achievement Unlocked Successfully"));
		Assert.Equal(total, PlayerPrefs.GetInt("TotalWispsCollected"));
		Assert.True(Active("Cross"));

		// Home, then the next game: the hand comes back in, and that game has its own kills and game over.
		Play("click Home", "wait 1", "click Play", "wait 2", "click StoryStart");
		FlickUntil(1);
		Assert.True(Active("Hand"));
		Die();
		Play("wait 2.1", "click NoThanks", "wait 3");
		Assert.Equal("kills: " + Events._Inst.YourScore, Shown("GOKills"));
		// HomeScene goes through the Loading scene, which is active 0.02 s after the click.
		Play("click HomeScene", "wait 0.02");
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void BannerInPlayInterstitialAtGameOverHiddenAndReloadedAtHome()
	{
		StartStory();
		// A story game loads and shows a bottom banner and has a rewarded video loaded.
		Assert.Contains("[ads] banner loaded, shown at bottom", Printed);
		Assert.True(GoogleMobileAds.Api.RewardBasedVideoAd.Instance.IsLoaded());
		Die();
		Play("wait 2.1", "click NoThanks");
		Assert.Contains("[ads] interstitial shown", Printed);
		// Home hides the banner and loads the next interstitial, then shows the menu with the game
		// canvases, the hand and the enemy manager hidden.
		string home = Play("click Home", "wait 1");
		Assert.Contains("[ads] banner hidden", home);
		Assert.Contains("[ads] interstitial loaded", home);
		Assert.True(Active("MenuCanvas"));
		Assert.False(Active("InGameCanvas") || Active("GameOver") || Active("Hand") || Active("EnemyAssetManager"));
		Assert.Empty(Events._Inst.SpawnedEnemyList);
		// Null pools are skipped before their enemies are gathered; no pooled enemy may be left
		// active.
		Assert.DoesNotContain(GamePlayScene.EnemyPools.Where(p => p != null).SelectMany(p => p.Enemy_List), e => e.activeSelf);
	}

	[Fact]
	public void PauseHaltsPlayUntilResumeRestartsOrGoesToTheMenu()
	{
		StartStory();
		FlickUntil(1);
		Play("wait 2");
		// Taken 2 s after a kill, so at least one enemy is on the list.
		GameObject enemy = Events._Inst.SpawnedEnemyList[0];
		Play("click PauseButton");
		Vector3 at = enemy.transform.position;
		// Read before the wait: with timeScale at 0, neither Time.time nor the enemy's position
		// changes over 2 s of frames.
		float time = Time.time;
		Play("wait 2");
		Assert.True(Active("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(at, enemy.transform.position);
		Assert.Equal(time, Time.time);
		Play("click Resume", "wait 1");
		Assert.False(Active("PausePanel"));
		Assert.NotEqual(at, enemy.transform.position);

		// Restart from the pause panel sets timeScale back to 1 and zeroes the kills.
		Play("click PauseButton", "click PauseRestart", "wait 3");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("PausePanel"));
		Assert.Equal("0", Shown("Kills"));
		Assert.True(Active("EnemyAssetManager"));

		// Main menu also restores timeScale 1, and a new story game afterwards must still reach a
		// kill.
		Play("click PauseButton", "click MainMenu", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("MenuCanvas"));
		Assert.False(Active("PausePanel") || Active("InGameCanvas") || Active("Hand") || Active("EnemyAssetManager"));
		Play("click Play", "wait 2", "click StoryStart");
		FlickUntil(1);
		Assert.True(Active("Hand"));
	}

	[Fact]
	public void KeySSavesAScreenshotAndShowsItOnTheQuad()
	{
		Start("GamePlay");
		// A 0.2 s hold of S saves one shot, FlickerScreen0; the quad shows it only about a second
		// later, 8 pixels wide.
		Play("wait 1", "hold S 0.2");
		Assert.True(Shot(0) && !Shot(1));
		Assert.False(Active("RawImage"));
		Play("wait 1.1");
		Assert.True(Active("RawImage"));
		Assert.Equal(8, Find<RawImage>("RawImage").material.mainTexture.width);
		// Even a 0.02 s hold saves one more, numbered 1.
		Play("hold S 0.02");
		Assert.True(Shot(1) && !Shot(2));
	}

	[Fact]
	public void RestartsReloadTheSceneOrGoThroughTheLoader()
	{
		StartStory();
		// RestartGame from pause loads the Loading scene within 0.02 s with timeScale at 1;
		// NextButton there returns to GamePlay.
		Play("wait 2", "click PauseButton", "click RestartGame", "wait 0.02");
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
		Assert.Equal(1, Time.timeScale);
		Play("wait 3", "click NextButton", "wait 0.1");
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		Play("click Play", "wait 2", "click StoryStart");
		Die();
		// ReloadScene on the game-over panel reloads GamePlay directly: startGame is cleared and
		// the menu shows, not the game over.
		Play("wait 2.1", "click NoThanks", "click ReloadScene", "wait 0.02");
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
		Assert.False(Literals.startGame);
		Assert.True(Active("MenuCanvas"));
		Assert.False(Active("GameOver"));
	}
}
