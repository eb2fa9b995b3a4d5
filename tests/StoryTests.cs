/*
 * Plays story games and checks the fight: enemies walking to the hand, life lost in steps with
 * hit-backs at thresholds, flick kills and the score, wisps and kills they bring, the power
 * buttons, swipes gated by rage, the move from tier to tier, the first-game tutorial, and hand
 * levels bought with wisps. StartStory seeds the tutorial as done and a difficulty tier, then
 * clicks through to the story start. Until polls in 0.1 s waits, so tests wait on game states
 * rather than fixed times. State is read from the Events._Inst singleton,
 * EnemyAssetManager.Instance, PlayerPrefs and UI texts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 6, 7, 12, 13: story play, powers, tutorial, hand levels.
public class StoryTests : GameTest
{
	static string Text(string name) { return Find<Text>(name).text; }
	/// <summary>
	/// Current life of the hand, taken from the Events singleton; full life reads 100 in these
	/// tests.
	/// </summary>
	static float Life { get { return Events._Inst.handLife; } }

	// A story game at that tier, the tutorial already done.
	void StartStory(int tier = 0, params string[] prefs)
	{
		// The caller's prefs come first; InGameTutorial set to 1 keeps the tutorial from running,
		// so only FirstStoryGameRunsTheTutorial sees it.
		var all = new List<string>(prefs) { Int("InGameTutorial", 1), Int("selectedDifficulty", tier) };
		Start("GamePlay", all.ToArray());
		// The waits let GamePlay load and the play transition finish before StoryStart is clicked.
		Play("wait 2", "click Play", "wait 1", "click StoryStart");
	}

	void Until(Func<bool> done, float seconds = 20)
	{
		// Polls up to about seconds / 0.1 times (200 with the default 20) and stops early once
		// done holds.
		for (float t = 0; t < seconds && !done(); t += 0.1f) Play("wait 0.1");
		// done is checked once more after the loop, so a condition that never came true fails with
		// "timed out".
		Assert.True(done(), "timed out");
	}

	[Fact]
	public void EnemiesWalkToTheHandAttackAndDieWhenFlicked()
	{
		StartStory();
		GameObject grim = Object("GrimEnemy1");
		Until(() => grim.GetComponent<Enemy_Behaviour>().IsTouchingHand);
		// Tier 0 is shown to the player as difficulty=1.
		Assert.Equal("difficulty=1", Text("Difficulty_Text"));
		Until(() => Life < 100);
		// One enemy hit takes 10 life.
		Assert.Equal(90, Life);
		Play("click Flick", "wait 3");
		Assert.False(grim.activeSelf);
		// A grim kill counts one kill and three wisps, and the in-game XP text shows those 3 out
		// of 400.
		Assert.Equal("1", Text("Kills"));
		Assert.Equal("3", Text("WispCount"));
		Assert.Equal("3 / 400 wisps", Text("GameXP"));
		// The next one of the tier comes on.
		Assert.True(Object("GrimEnemy2").activeSelf);
		// The enemy number counts from 0, so the second grim shows enemy_no=1.
		Assert.Equal("enemy_no=1", Text("EnemyNumber_Text"));
	}

	[Fact]
	public void UnflickedEnemiesTakeLifeInStepsAndHitBackAtTheThresholds()
	{
		StartStory();
		Animator hand = Events._Inst.anim;
		// Hits come in tens, 100, 90, 80, and no hit-back has happened yet at 80.
		Until(() => Life <= 80);
		Assert.Equal(80, Life);
		Assert.Equal(0, Events._Inst.currentHit_Event);
		Until(() => Life <= 70);
		// 70 is below the first 25 % threshold: the hand is hit back and the blood shows.
		Assert.Equal(1, Events._Inst.currentHit_Event);
		Assert.True(hand.GetBool("Hit"));
		Assert.True(Object("BloodSplatterCanvas").GetComponent<Animator>().GetBool("StartBloodSplatter"));
		Play("wait 0.6");
		Assert.False(hand.GetBool("Hit"));
		// The next threshold is 50, reached more slowly, so the timeout is raised to 40 s; 50 life
		// shows as a half-filled bar.
		Until(() => Life <= 50, 40);
		Assert.Equal(2, Events._Inst.currentHit_Event);
		Assert.Equal(0.5f, Find<Image>("LifeBar").fillAmount);
	}

	[Fact]
	public void FatEnemyTakesTwoFlicksAndGoodGuyHeals()
	{
		StartStory(1);
		GameObject fat = Object("FatEnemy1");
		// The flick is sent only once an enemy is in EnemyClassList, the list the flick acts on.
		Until(() => Events._Inst.EnemyClassList.Count > 0);
		Play("click Flick");
		// Two points a hit, and the first hit only throws it back.
		Assert.Equal(2, Events._Inst.YourScore);
		Assert.True(fat.activeSelf);
		Until(() => Life < 100);
		float hurt = Life;
		Play("click Flick", "wait 2");
		Assert.False(fat.activeSelf);
		// The kill count reads 5 once the fat enemy dies, and 6 once the good guy has passed.
		Assert.Equal("5", Text("Kills"));
		// The good guy walks past the hand to the end and heals it.
		GameObject good = Object("GoodGuy1");
		Until(() => !good.activeSelf);
		// The good guy heals exactly 20 life, and the life text shows the new value.
		Assert.Equal(hurt + 20, Life);
		Assert.Equal("" + Life, Text("LifeText"));
		Assert.Equal("6", Text("Kills"));
	}

	[Fact]
	public void FlickingAGoodGuyEarnsNothing()
	{
		StartStory(1);
		Until(() => Object("FatEnemy1").GetComponent<Enemy_Behaviour>().IsTouchingHand);
		Play("click Flick");
		Until(() => Events._Inst.EnemyClassList.Count > 0);
		Play("click Flick", "wait 2");
		int before = Events._Inst.YourScore;
		GameObject good = Object("GoodGuy1");
		Until(() => Events._Inst.EnemyClassList.Contains(good.GetComponent<Enemy_Behaviour>()));
		Play("click Flick");
		// The flick at first takes one point off the score.
		Assert.Equal(before - 1, Events._Inst.YourScore);
		Play("wait 2");
		Assert.False(good.activeSelf);
		// Once the good guy is gone, the score is back where it stood, so the flick earned
		// nothing.
		Assert.Equal(before, Events._Inst.YourScore);
	}

	[Fact]
	public void LastEnemyOfATierStartsTheNextTier()
	{
		StartStory();
		// Flicks every 0.3 s for up to 120 rounds, stopping once the manager exists and its d is
		// no longer 0.
		for (int i = 0; i < 120 && (EnemyAssetManager.Instance == null || EnemyAssetManager.Instance.d == 0); i++) Play("wait 0.3", "click Flick");
		// Clearing tier 0 saves UnlockedEnemies as 2, shows difficulty=2, restarts the enemy
		// number at 0 and brings on the fat enemy.
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedEnemies"));
		Assert.Equal("difficulty=2", Text("Difficulty_Text"));
		Assert.Equal("enemy_no=0", Text("EnemyNumber_Text"));
		Assert.True(Object("FatEnemy1").activeSelf);
		Assert.Equal(5, Events._Inst.YourScore);
	}

	[Fact]
	public void PunchLevitateAndShieldFromTheirButtons()
	{
		StartStory();
		Enemy_Behaviour grim = Object("GrimEnemy1").GetComponent<Enemy_Behaviour>();
		Until(() => grim.IsTouchingHand);
		Play("click PunchButton", "wait 0.3");
		// Punch damage 10 kills a grim of 5 life at once, and shakes the camera.
		Assert.True(grim.Anim.GetBool("Death"));
		Assert.Equal(2, Object("MainCamera").GetComponent<Animator>().GetInteger("Shake_State"));
		// The punch button is disabled right after use.
		Assert.False(Find<Button>("PunchButton").interactable);
		Enemy_Behaviour next = Object("GrimEnemy2").GetComponent<Enemy_Behaviour>();
		Until(() => next.IsTouchingHand);
		float ground = next.transform.position.y;
		// Levitation lifts the enemy more than half a unit within a second, and three seconds
		// later it is back at its ground height to one decimal.
		Play("click LevitateButton", "wait 1");
		Assert.True(next.transform.position.y > ground + 0.5f);
		Play("wait 3");
		Assert.Equal(ground, next.transform.position.y, 1);
		Play("click ShieldButton", "wait 0.1");
		Assert.True(Object("HandShield").activeSelf);
		// The shield from its button leaves rage at 0.
		Assert.Equal(0, Events._Inst.GetRage());
		Play("wait 3.5");
		Assert.False(Object("HandShield").activeSelf);
	}

	[Fact]
	public void SwipesNeedRage()
	{
		StartStory();
		Until(() => Object("GrimEnemy1").GetComponent<Enemy_Behaviour>().IsTouchingHand);
		// With no rage, none of the three swipes prints LEVITATION or raises the shield.
		string printed = Play("swipe up", "swipe down", "swipe left");
		Assert.DoesNotContain("LEVITATION", printed);
		Assert.False(Object("HandShield").activeSelf);
		Play("click Flick", "wait 0.5");
		// One flick kill fills rage by 25, shown as a quarter-filled rage bar, while the punch
		// meter is full.
		Assert.Equal(25, Events._Inst.GetRage());
		Assert.Equal(0.25f, Find<Image>("RageFill").fillAmount);
		Assert.Equal(1f, Find<Image>("PunchFill").fillAmount);
		// A swipe down with rage raises the shield and spends all the rage.
		Assert.Contains("SHIELD ACTIVATED", Play("swipe down"));
		Assert.True(Object("HandShield").activeSelf);
		Assert.Equal(0, Events._Inst.GetRage());
		// With rage spent, a swipe left prints no PUNCH.
		Assert.DoesNotContain("PUNCH", Play("swipe left"));
		// The shield lasts its time.
		Play("wait 3.1");
		Assert.False(Object("HandShield").activeSelf);
		Assert.False(Events._Inst.IsShieldOn);
	}

	[Fact]
	public void GFetchesAWholeGroupAnewAndTheLastTierStartsAgain()
	{
		// The last tier opens with a group of three grims, 1.5 s apart.
		StartStory(5);
		Until(() => Object("GrimEnemy1").activeSelf);
		// A short G press brings back the whole group, so a fourth grim object is active after 3.5
		// s.
		Play("hold G 0.02", "wait 3.5");
		Assert.True(Object("GrimEnemy4").activeSelf);
		// Then a fat one; after it the tier comes round again.
		for (int i = 0; i < 120 && PlayerPrefs.GetInt("UnlockedEnemies") == 0; i++) Play("wait 0.3", "click Flick");
		// Clearing tier 5 saves UnlockedEnemies as 6 while the manager's d stays 5, so a grim
		// comes on again.
		Assert.Equal(6, PlayerPrefs.GetInt("UnlockedEnemies"));
		Assert.Equal(5, EnemyAssetManager.Instance.d);
		Until(() => Object("GrimEnemy1").activeSelf);
	}

	[Fact]
	public void FirstStoryGameRunsTheTutorial()
	{
		// No InGameTutorial pref is seeded, so the first story game runs the tutorial.
		Start("GamePlay");
		Play("wait 2", "click Play", "wait 1", "click StoryStart", "wait 1.5");
		Assert.Equal("fill the meter, then punch", Text("PunchTutorialText"));
		Play("click TutorialGo");
		Until(() => Find<Text>("TapToFlick") != null);
		Play("click Flick", "wait 0.2");
		// The first flick saves FlickTutorial as 1 and moves on to the flick-till-death step.
		Assert.Equal(1, PlayerPrefs.GetInt("FlickTutorial"));
		Assert.NotNull(Find<Text>("FlickTillDeath"));
		// Keeps flicking on each poll until the use-wisps prompt appears.
		Until(() => { Play("click Flick"); return Find<Text>("UseWisps") != null; });
		// The game is paused while the wisps prompt and the punch prompt are on screen.
		Assert.Equal(0, Time.timeScale);
		Play("click UseWispsOK");
		Until(() => Find<Text>("PunchNow") != null);
		Assert.Equal(0, Time.timeScale);
		Play("click PunchTutorialGo", "wait 3");
		// When the tutorial ends, InGameTutorial is saved, time runs again, the punch button moves
		// into the lower panel and the enemy manager is turned on.
		Assert.Equal(1, PlayerPrefs.GetInt("InGameTutorial"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3, Events._Inst.YourScore);
		Assert.Same(Object("InGameLowerPanel").transform, Object("PunchButton").transform.parent);
		Assert.True(Object("EnemyAssetManager").activeSelf);
	}

	[Fact]
	public void WispsLevelTheHandInGameAndAtGameOver()
	{
		// 398 saved wisps plus the 3 from one kill make 401; the 400 needed for level 2 are spent,
		// leaving 1 out of the next 800.
		StartStory(0, Int("HandLevel", 1), Int("FirstInit", 1), Int("TotalWispsCollected", 398));
		Until(() => Events._Inst.EnemyClassList.Count > 0);
		Play("click Flick", "wait 2.5");
		Assert.Equal("level : 2", Text("GameHandLevel"));
		Assert.Equal("1 / 800 wisps", Text("GameXP"));
		// Waits up to 60 s for the game-over offer, where the new level and the rest of the wisps
		// are already saved.
		Until(() => Find<Button>("NoThanks") != null, 60);
		Assert.Equal(2, PlayerPrefs.GetInt("HandLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalWispsCollected"));
		Play("click NoThanks", "wait 3", "click Home", "wait 2");
		Assert.Equal("level : 2", Text("HandLevel"));
		Assert.Equal("1 / 800 wisps", Text("XP"));
		// At level 2 the menu's health stat reads 120.
		Assert.Equal("       : 120", Text("HealthStats"));
	}

	[Fact]
	public void SavedWispsClimbSeveralThresholdsAndKeepTheRest()
	{
		// The 1250 saved wisps are spent when the scene loads: 400 buy level 2, leaving 850; 800
		// buy level 3, leaving 50 out of the next 1600.
		Start("GamePlay", Int("HandLevel", 1), Int("FirstInit", 1), Int("TotalWispsCollected", 1250));
		Play("wait 2");
		Assert.Equal(3, PlayerPrefs.GetInt("HandLevel"));
		Assert.Equal(50, PlayerPrefs.GetInt("TotalWispsCollected"));
		Assert.Equal("level : 3", Text("HandLevel"));
		Assert.Equal("50 / 1600 wisps", Text("XP"));
		// The flick stat at level 3 reads 15.
		Assert.Equal("    : 15", Text("FlickStats"));
		// At the top level the rest stays, however large.
		Start("GamePlay", Int("HandLevel", 6), Int("FirstInit", 1), Int("TotalWispsCollected", 40000));
		Play("wait 2");
		// Each level costs twice the one before, so level 6 costs 12800; 40000 minus 12800 leaves
		// 27200 at level 7, which is kept whole.
		Assert.Equal(7, PlayerPrefs.GetInt("HandLevel"));
		Assert.Equal(27200, PlayerPrefs.GetInt("TotalWispsCollected"));
		Assert.Equal("level : 7", Text("HandLevel"));
	}
}
