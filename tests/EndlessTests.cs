/*
 * Drives the GamePlay scene through endless mode and checks spawning, the timer text, the
 * shrinking spawn gaps, the boss order, the game-over record and its leaderboard score, the punch
 * video panel, and the leaderboard and achievement listings. Each test starts a fresh save with
 * the prefs it needs, then plays the shared EndlessStart clicks. The helper properties read live
 * game state on every call, so each shows the frame the last Play command reached. DieAndDecline
 * ends a game for the tests that need its results.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 11 and 18: endless play; leaderboard and achievements.
public class EndlessTests : GameTest
{
	/// <summary>
	/// Menu clicks from a freshly started scene to a running endless game, with waits that let each
	/// panel come up before the next click.
	/// </summary>
	static readonly string[] EndlessStart = { "wait 2", "click EndlessMode", "click Play", "wait 2", "click EndlessStart" };

	/// <summary>
	/// A new list of object names on each call, such as "GrimEnemy1", so a result taken earlier
	/// does not change as play goes on.
	/// </summary>
	static List<string> Spawned { get { return Events._Inst.SpawnedEnemyList.Select(e => e.name).ToList(); } }
	static Endless_Manager Manager { get { return GamePlayScene.EndlessManager; } }
	/// <summary>
	/// The timer as minutes and seconds, e.g. "00:04" after about 4.6 s of play.
	/// </summary>
	static string Timer { get { return Find<Text>("EndlessTimer").text; } }

	// Plays until the hand has died and the continue panel is up, declines it, and lets the panel count up.
	void DieAndDecline()
	{
		// At most 60 half-second waits, so about 30 s of play; the loop ends as soon as the
		// continue panel is active.
		for (int i = 0; i < 60 && !Object("ContinuePanel").activeInHierarchy; i++) Play("wait 0.5");
		Play("click NoThanks", "wait 1.5");
	}

	[Fact]
	public void EndlessGameSpawnsCountsTimeAndSavesARecord()
	{
		Start("GamePlay", Int("InGameTutorial", 1));
		Play(EndlessStart);
		Play("wait 0.1");
		// 0.1 s in, only the first basic enemy is out; the 4 s basic gap brings the second by 4.6
		// s, when the timer reads 00:04.
		Assert.Equal(new[] { "GrimEnemy1" }, Spawned);
		Play("wait 4.5");
		Assert.Equal(2, Spawned.Count);
		Assert.Equal("00:04", Timer);

		DieAndDecline();
		// The record is the seconds survived; the game-over text pads the whole seconds to two
		// digits, e.g. 12.7 shows as 00:12.
		float time = PlayerPrefs.GetFloat("HighScore_Time");
		Assert.InRange(time, 8, 20);
		Assert.Equal("00:" + ((int)time).ToString("00"), Find<Text>("GOTime").text);
		Assert.NotNull(Find<Text>("NewRecord"));
		// The record goes to the leaderboard as whole seconds, and it is the only score there.
		Assert.Equal(new List<long> { (int)time }, Social.Scores["YOUR_LEADERBOARD_ID"]);

		// Restarting hides the record banner and starts the count again: 1.5 s later the timer
		// reads 00:01 and one enemy is out.
		Play("click EndlessRestart", "wait 1.5");
		Assert.Equal("00:01", Timer);
		Assert.False(Object("NewRecord").activeSelf);
		Assert.True(Manager.gameObject.activeSelf);
		Assert.Single(Spawned);
	}

	[Fact]
	public void GapsShrinkStepByStepToTheirMinimumAndFireballsWaitTheirGap()
	{
		Start("GamePlay", Int("InGameTutorial", 1));
		Play(EndlessStart);
		// Each hold lasts the given seconds of play, and the gaps are read after it.
		Play("hold F 0.1");
		// The gaps start at 4 s for basic enemies and 8 s for fireball enemies and step down
		// together: 3 and 6 after about 5 s, then 2 and 4 after about 10 s, where they stay.
		Assert.Equal((4f, 8f), (Manager.BasicEnemy_TimeGap, Manager.Fireball_Enemy_TimeGap));
		Play("hold F 5");
		Assert.Equal((3f, 6f), (Manager.BasicEnemy_TimeGap, Manager.Fireball_Enemy_TimeGap));
		// About 5 s in no fireball enemy has come, because its gap has not run out; by about 8 s
		// one has.
		Assert.DoesNotContain(Spawned, n => n.StartsWith("FireBallEnemy"));
		Play("hold F 3");
		Assert.Contains("FireBallEnemy1", Spawned);
		Play("hold F 2");
		Assert.Equal((2f, 4f), (Manager.BasicEnemy_TimeGap, Manager.Fireball_Enemy_TimeGap));
		Play("hold F 6");
		Assert.Equal((2f, 4f), (Manager.BasicEnemy_TimeGap, Manager.Fireball_Enemy_TimeGap));

		// A new game starts again from the inspector's gaps.
		Play("click PauseButton", "click PauseRestart", "wait 0.1");
		Assert.Equal((4f, 8f), (Manager.BasicEnemy_TimeGap, Manager.Fireball_Enemy_TimeGap));
	}

	[Fact]
	public void BossesComeAfterTheirMinutesInListOrderThenAtRandom()
	{
		Start("GamePlay", Int("InGameTutorial", 1));
		Manager.BossEnemy_TimeGap = 0.05f;		// 3 s, for the scene's half minute
		Play(EndlessStart);
		// No boss at 2.9 s but one at 3.1 s, which fits the 3 s that the gap gives.
		Play("hold F 2.9");
		Assert.False(Object("EndlessDarkAuraBoss_Pool/DarkAuraBoss1").activeSelf);
		Play("hold F 0.2");
		Assert.True(Object("EndlessDarkAuraBoss_Pool/DarkAuraBoss1").activeSelf);

		// Each boss's death starts the next wait.
		var order = new List<int> { Manager.bossRand };
		// Each pass starts the boss timer directly, plays a little over 3 s and records which boss
		// bossRand picked.
		for (int i = 0; i < 5; i++)
		{
			Manager.StartBoss_Timer();
			Play("hold F 3.1");
			order.Add(Manager.bossRand);
		}
		// The first three bosses come in list order 0, 1, 2, and each later pick is any of the
		// three; the order count stops at 3, both on the manager and in the saved prefs.
		Assert.Equal(new[] { 0, 1, 2 }, order.Take(3));
		Assert.All(order.Skip(3), b => Assert.InRange(b, 0, 2));
		Assert.Equal(3, Manager.TotalBossOrder);
		Assert.Equal(3, PlayerPrefs.GetInt("TotalBossOrder"));
		// No boss is killed here, so the earlier bosses stay active beside the later ones.
		Assert.True(Object("EndlessCutThroatBoss_Pool/CutThroatBoss1").activeSelf);
		Assert.True(Object("EndlessDeathBoss_Pool/DeathBoss1").activeSelf);
	}

	[Fact]
	public void ALowerTimeIsNoRecordAndHomeResetsTheTimer()
	{
		// A saved best of 100 s is longer than this game lasts, so there is no record: the saved
		// time stays, there is no banner and no leaderboard score, but the game-over text still
		// shows this game's seconds.
		Start("GamePlay", Int("InGameTutorial", 1), Float("HighScore_Time", 100));
		Play(EndlessStart);
		DieAndDecline();
		Assert.Equal(100, PlayerPrefs.GetFloat("HighScore_Time"));
		Assert.False(Object("NewRecord").activeSelf);
		Assert.Empty(Social.Scores);
		Assert.Equal("00:" + ((int)HandBehaviour.Instance.overAllSeconds).ToString("00"), Find<Text>("GOTime").text);

		// Home stops the manager and the hand's timer and zeroes its seconds, so a new game reads
		// 00:02 after 2.5 s instead of carrying on from the old count.
		Play("click EndlessHome", "wait 1");
		Assert.False(Manager.gameObject.activeSelf);
		Assert.False(HandBehaviour.Instance.startTimer);
		Assert.Equal(0, HandBehaviour.Instance.overAllSeconds);
		Assert.NotNull(Find<Button>("Play"));
		Play("click Play", "wait 2", "click EndlessStart", "wait 2.5");
		Assert.Equal("00:02", Timer);
	}

	[Fact]
	public void AtThePunchFillLevelTheVideoPanelComesFirst()
	{
		// With HandLevel 5 and FirstInit set, starting endless opens the punch fill video panel
		// first; the manager stays off and nothing spawns until the panel is cancelled.
		Start("GamePlay", Int("InGameTutorial", 1), Int("FirstInit", 1), Int("HandLevel", 5));
		Play(EndlessStart);
		Play("wait 1");
		Assert.True(Object("PunchFillVideoPanel").activeSelf);
		Assert.False(Manager.gameObject.activeSelf);
		Assert.Empty(Spawned);

		// Cancelling starts the game as usual: 1.1 s later the first enemy is out and the timer
		// reads 00:01.
		Play("click CancelPunchVideo", "wait 1.1");
		Assert.False(Object("PunchFillVideoPanel").activeSelf);
		Assert.Equal(new[] { "GrimEnemy1" }, Spawned);
		Assert.Equal("00:01", Timer);
	}

	[Fact]
	public void LeaderboardAndAchievementsShowWhatTheGameReported()
	{
		Start("GamePlay", Int("InGameTutorial", 1), Int("TotalKills", 9));
		Play("wait 2", "click LeaderBoardButton");
		// Before any game both listings report none; Play returns only what these clicks printed.
		Assert.Contains("Leaderboards: none", Play("click ShowLeaderboard"));
		Assert.Contains("Achievements: none", Play("click ShowAchievements"));
		Play("click CloseLeaderboard", "wait 0.7");
		Assert.False(GamePlayScene.LeaderboardPanel.activeSelf);

		// One kill in an endless game takes the total to 10: the first kill achievement; the time is a record.
		Play("click EndlessMode", "click Play", "wait 2", "click EndlessStart", "wait 4", "click Flick");
		DieAndDecline();
		Play("click EndlessHome", "wait 1", "click LeaderBoardButton");
		string board = Play("click ShowLeaderboard");
		// After the game the leaderboard lists the saved best time in whole seconds, and the
		// amateur achievement shows at full progress.
		Assert.Contains("YOUR_LEADERBOARD_ID: best " + (int)PlayerPrefs.GetFloat("HighScore_Time"), board);
		Assert.True(GamePlayScene.LeaderboardPanel.activeSelf);
		Assert.Contains(GPGSIds.achievement_amateur + ": 100%", Play("click ShowAchievements"));
		Assert.Equal(10, PlayerPrefs.GetInt("TotalKills"));
	}
}
