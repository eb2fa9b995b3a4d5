using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// The end of a game (jobs 9, 10, 19, 20, 23): the continue panel and its countdown, the game-over panel with its
// count-ups, progress hand, record and buttons, kill-streak texts and kill achievements, pause, and screenshots.
// For other parts it exposes: GameOverEvents (GameOver_Events on "GameOverCanvas", always active, whose animator
// is MenuAnim.GameOverPanel), GOStoryElements and GOEndlessElements (under the panel "GameOver"; the endless one
// holds "GOTime" and the inactive "NewRecord"), GameOverPanel (GameOver_Panel_Events), KillTexts, Achievements.
public static partial class GamePlayScene
{
	public static GameOver_Events GameOverEvents;
	public static GameOver_Panel_Events GameOverPanel;
	public static GameObject GOStoryElements, GOEndlessElements;
	public static OnScreenTexts_MGR KillTexts;
	public static Achievements_MGR Achievements;

	static partial void GameEnd()
	{
		BuildContinue();
		BuildGameOver();
		BuildKillTexts();
		BuildPause();
	}

	// At game over: continue after the countdown, or decline to the game-over panel.
	static void BuildContinue()
	{
		Entry.AdMobAds.Add<AdScriptTest>();
		Label("ContinueText", ContinuePanel, "continue?");
		Button("Continue", ContinuePanel, Entry.startContinue_CountDown, Sounds.Button_Sound);
		Button("NoThanks", ContinuePanel, () => ContinuePanel.SetActive(false), Menu.enableGameOver, Sounds.Button_Sound);
	}

	static void BuildGameOver()
	{
		// The panel's animator stays on an object that is always there, so that GameOver_Events has started
		// (its Instance is set in Start) before the first game over asks it which mode ended.
		GameObject canvas = Obj("GameOverCanvas");
		GameOverGO.transform.SetParent(canvas.transform, false);
		GameOverEvents = canvas.Add<GameOver_Events>();
		Menu.GameOverPanel = Anim(canvas).On("GAMEOVER", 1f, "startCountUp");
		Events.GameOver_anim = Menu.GameOverPanel;
		GameOver_Events go = GameOverEvents;

		countUp_Value CountUp(string name, string pre)
		{
			countUp_Value c = Label(name, GameOverGO, pre + "0").gameObject.Add<countUp_Value>();
			c.TargetText = c.GetComponent<Text>();
			c.PreText = pre;
			c.timeGap = 0.02f;
			return c;
		}
		go.KillsText_CountUp = CountUp("GOKills", "kills: ");
		go.WispText_CountUp = CountUp("GOWisps", "wisps: ");

		// Story: the progress hand walks from the start to the checkpoint of the tier reached.
		GOStoryElements = Obj("StoryElements", GameOverGO);
		go.StoryMode_Elements = GOStoryElements;
		GameObject progress = Obj("ProgressHand", GOStoryElements).At(-4, 2);
		GameOver_hand hand = progress.Add<GameOver_hand>();
		hand.CheckPoints = new List<GameObject>();
		int tiers = Tiers != null ? Tiers.Count : 3;
		for (int i = 0; i <= tiers; i++) hand.CheckPoints.Add(Obj("CheckPoint" + i, GOStoryElements).At(-4 + 2 * i, 2));
		hand.startPosition = hand.CheckPoints[0];
		hand.MovementSpeed = 4;
		hand.HandGO_Anim = Anim(progress);
		hand.Cross = Obj("Cross", GOStoryElements, false);

		// Endless: the time played and the record mark.
		GOEndlessElements = Obj("EndlessElements", GameOverGO, false);
		go.EndlessMode_Elements = GOEndlessElements;
		go.GO_TimerText = Label("GOTime", GOEndlessElements, "00:00");
		go.NewHighScore_OBJ = Label("NewRecord", GOEndlessElements, "new record time!", false).gameObject;
		go.NewHighScore_Sound = Sound("NewRecordSound", GOEndlessElements);

		GameOverPanel = GameOverGO.Add<GameOver_Panel_Events>();
		GameOverPanel.GameOverPanel_Anim = Anim(GameOverGO);
		GameOverPanel.CurrentScore_Text = Label("Score", GameOverGO);
		GameOverPanel.HighScore_Text = Label("HighScore", GameOverGO);
		GameOverPanel.Congo_Text = Label("Congrats", GameOverGO, "new high score!", false);

		Button("DoubleWisps", GameOverGO, go.StartDouble_CountUP, Sounds.Button_Sound);
		Button("Share", GameOverGO, GameOverPanel.FBShare, Sounds.Button_Sound);
		// Restart and home start the next game from zero: the counts kept for a continue are cleared.
		Button("Restart", GameOverGO, Menu.disableGameOver, Events.ResetTempKills, go.ResetGO_Hand, Events.GORestart_Game, Sounds.Button_Sound);
		Button("Home", GameOverGO, Menu.disableGameOver, Events.ResetTempKills, go.ResetGO_Hand, Events.Home_ClearReset, Menu.GameOFF, Sounds.Button_Sound);
		// The scene changes: the scene again, or the loader (scene 0).
		Button("ReloadScene", GameOverGO, GameOverPanel.ReStart);
		Button("HomeScene", GameOverGO, GameOverPanel.HomeButton);

		// The quad that shows the last screenshot; CaptureScreenShot finds it by name and hides it.
		Obj("RawImage", canvas).Add<RawImage>().enabled = false;
		canvas.Add<CaptureScreenShot>();

		Achievements = Obj("Achievements_MGR").Add<Achievements_MGR>();
		Achievements.AchievementKills = new List<int> { 10, 50, 100, 500, 1000 };
		Achievements.AchievementIds = new List<string> { GPGSIds.achievement_amateur, GPGSIds.achievement_devil_hunter,
			GPGSIds.achievement_hunting_maestro, GPGSIds.achievement_hunt_them_all, GPGSIds.achievement_wipe_them_all };
	}

	// Kill streaks in one game: a text and a voice at each count, in-game achievements at theirs.
	static void BuildKillTexts()
	{
		GameObject streak = Obj("KillStreak", InGameUpper);
		KillTexts = streak.Add<OnScreenTexts_MGR>();
		streak.Add<AudioSource>();
		KillTexts.Kills = new List<int> { 3, 5, 10, 20 };
		KillTexts.KillStreak_Texts = new List<string> { "good", "great", "awesome", "unstoppable" };
		KillTexts.KillVoices = new List<AudioClip>();
		foreach (string voice in new[] { "good", "great", "awesome", "unstoppable", "boss down" })
			KillTexts.KillVoices.Add(new AudioClip(voice, 1));
		KillTexts.AchievementKills = new List<int> { 5, 25, 50 };
		KillTexts.AchievementIds = new List<string> { GPGSIds.achievement_flick_master, GPGSIds.achievement_flick_wizard,
			GPGSIds.achievement_flick_them_all };
		// The streak clip ends by resetting its own animator.
		KillTexts.KillTextAnim = Anim(streak).On("Start", 1.5f, "resetAnimator");
	}

	// Pause stops game time; the panel resumes, restarts the game, goes back to the menu, or reloads from scene 0.
	static void BuildPause()
	{
		GameObject panel = Menu.pausePanel;
		Label("Paused", panel, "paused");
		GameplayUI_Events gameplayUI = Obj("GameplayUI", InGameCanvas).Add<GameplayUI_Events>();
		gameplayUI.PausePanel = panel;
		UIManager ui = panel.Add<UIManager>();
		PauseAnim time = Menu.PausePanel.gameObject.Add<PauseAnim>();
		Button("PauseButton", InGameUpper, Menu.PauseEnable, () => ui.onEnableAnimator(Menu.PausePanel), () => gameplayUI.pauseEvent(1));
		Button("Resume", panel, Menu.PauseDisable, () => ui.onDisableAnimator(Menu.PausePanel), () => gameplayUI.pauseEvent(0));
		Button("PauseRestart", panel, time.unpauseGame, () => panel.SetActive(false), Events.ResetTempKills, Events.PauseRestart_Game);
		Button("MainMenu", panel, ui.onUnpause, () => panel.SetActive(false), Menu.BackToMainMenu, Events.ResetTempKills,
			Events.Home_ClearReset, Menu.GameOFF);
		Button("RestartGame", panel, gameplayUI.restart);
	}
}
