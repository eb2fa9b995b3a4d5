/*
 * Builds scene 1's objects in code and wires their components to each other in place of inspector
 * links. Build runs the steps in a fixed order because each step reads the static fields that
 * earlier steps fill. BuildHand sets Entry and Events. BuildManagers sets Sounds and
 * HandProperties and writes into Entry. BuildMenu sets Menu, Modes, StoreCanvas and Store and
 * reads Sounds and HandProperties. BuildInGame and BuildIntro then lean on Menu, Events and Entry,
 * and the partial steps that follow use the panels and managers made here.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// Scene 1: menu, store, story and endless play. This part lays out the hand, the menu and the managers
// that every job meets; the other parts (GamePlayScene.*.cs) add what their jobs need.
public static partial class GamePlayScene
{
	// What the parts share, as the inspector's references would.
	public static GameObject Hand, HandRoot, HandWispPos, HandFireballTarget, EnemyFireballTarget;
	/// <summary>
	/// The component on Hand that most in-game labels, buttons, sounds and effect objects below are
	/// handed to.
	/// </summary>
	public static Events Events;
	public static HandBehaviour HandBehaviour;
	public static HandSceneEntry Entry;
	public static MenuAnim Menu;
	public static GameObject MenuCanvas, InGameCanvas, InGameUpper, InGameLower, StoreCanvas, ContinuePanel, GameOverGO;
	public static Sounds_Manager Sounds;
	public static HandPropertiesManager HandProperties;
	public static RageManager Rage;
	public static BarUpgrade Upgrade;
	public static IAP_Manager Store;
	public static ModeChanger Modes;
	public static GPG_Services GPG;

	/// <summary>
	/// Moving a call breaks its followers. BuildManagers writes Entry.AdMobAds, so BuildHand must
	/// come first. BuildMenu reads Sounds.Button_Sound and HandProperties. BuildInGame and
	/// BuildIntro read Menu's canvases and TopPanel. Tools uses InGameUpper and
	/// HandProperties.MenuHealthStat_Anim, so it must run after BuildInGame.
	/// </summary>
	public static void Build()
	{
		BuildHand();
		BuildManagers();
		BuildMenu();
		BuildInGame();
		BuildIntro();
		Story();
		Bosses();
		GameEnd();
		Endless();
		MenuPanels();
		Tools();
	}

	/// <summary>
	/// Declared without bodies here; a partial method that no part implements does nothing when
	/// Build calls it.
	/// </summary>
	static partial void Story();
	static partial void Bosses();
	static partial void GameEnd();
	static partial void Endless();
	static partial void MenuPanels();
	static partial void Tools();

	static void BuildHand()
	{
		// The root starts at the pre-entry marker's x of -12, and the entry marker sits 6 units to
		// its right at -6.
		HandRoot = Obj("HandEntry").At(-12, 0);
		Entry = HandRoot.Add<HandSceneEntry>();
		Entry.HandPreEntry_Pos = Obj("HandPreEntry_Pos").At(-12, 0);
		Entry.HandEntry_Pos = Obj("HandEntry_Pos").At(-6, 0);
		Entry.HandEntryspeed = 6;

		// Made under HandRoot, so the hand moves with the entry root; the Player tag is set here.
		Hand = Obj("Hand", HandRoot, tag: "Player");
		HandBehaviour = Hand.Add<HandBehaviour>();
		Events = Hand.Add<Events>();
		Entry.HandObj = Hand;
		Box(Hand, 3, 6, true);
		Animator handAnim = Anim(Hand);
		Events.anim = handAnim;
		handAnim.State("PlayerHand_Anim", "Start");
		handAnim.On("Hit", 0.4f, "Reset_HandHitBack");
		// Collections are built empty or filled here because nothing else in this code assigns
		// them before play.
		Events.HitBackEvents = new List<float> { 25, 50, 75 };
		Events.DistatanceForPunch = 10;
		Events.ForcePowerTime = 1;
		Events.shieldTime = 3;
		Events.levitationTime = 2;
		Events.MinAlpha = 154;
		Events.MaxAlpha = 231;
		Events.BossFireBalls = new List<FireBall>();
		Events.FireBallEnemies = new List<FireBallEnemy_Scr>();
		Events.DeathSound = Sound("DeathSound", Hand);
		Events.Enemy_HitSound = Sound("Enemy_HitSound", Hand);
		Events.HandWisp_CollectionSound = Sound("HandWisp_CollectionSound", Hand, 0.3f);
		Events.HandShield_Sound = Sound("HandShield_Sound", Hand);
		Events.HandDeath_Sound = Sound("HandDeath_Sound", Hand, 2);
		// These targets are made under Hand so they follow it; two carry tags, so other code can
		// find them by tag rather than through these fields.
		HandWispPos = Obj("HandWispPos", Hand, tag: "Handwisp_Pos");
		Box(HandWispPos, 1, 1, true);
		HandFireballTarget = Obj("HandFireballTarget", Hand);
		EnemyFireballTarget = Obj("FireBallEnemyTarget", Hand, tag: "fireballTarget");
		Events.HandFireballTarget = HandFireballTarget;
		Events.FireBallEnemyTarget = EnemyFireballTarget;
		// The effect objects get the same false argument that other objects here take when they
		// start out of view.
		Events.PunchParticle = Obj("PunchParticle", Hand, false);
		Events.SurpriseGO = Obj("SurpriseGO", Hand, false);
		Events.BossEntry_Particle = Obj("BossEntry_Particle", Hand, false);
		Events.BossFight_Text = Obj("BossFight_Text", Hand, false);
	}

	static void BuildManagers()
	{
		GameObject sounds = Obj("Sounds_Manager");
		Sounds = sounds.Add<Sounds_Manager>();
		Sounds.GameplayBG = Sound("GameplayBG", sounds, 120);
		Sounds.MenuBG = Sound("MenuBG", sounds, 120);
		Sounds.ButtonClick = Sound("ButtonClick", sounds, 0.2f);
		Sounds.HandFlick = Sound("HandFlick", sounds, 0.2f);
		Sounds.PunchSound = Sound("PunchSound", sounds);
		Sounds.BossEntrySound = Sound("BossEntrySound", sounds, 2);
		Sounds.CardAnimationSound = Sound("CardAnimationSound", sounds);
		Sounds.UpgradeSound = Sound("UpgradeSound", sounds);
		Sounds.StoryPageSound = Sound("StoryPageSound", sounds);
		Sounds.TransactionPanelSound = Sound("TransactionPanelSound", sounds);
		Sounds.GameplayStartSound = Sound("GameplayStartSound", sounds);
		Sounds.PanelTransitionSound = Sound("PanelTransitionSound", sounds, 0.5f);

		// Only the component is kept for GPG, while Entry below is given the AdMobAds object
		// itself, not its AdmobAds component.
		GPG = Obj("GPG_Services").Add<GPG_Services>();
		GameObject ads = Obj("AdMobAds");
		ads.Add<AdmobAds>();
		Entry.AdMobAds = ads;

		HandProperties = Obj("HandPropertiesManager").Add<HandPropertiesManager>();
		HandProperties.handProperties = new List<HandProperty>();
		HandProperties.handProperties2 = new List<HandProperty2>();
		// One entry per level in each list, seven in all. Level 3, for example, gives max health
		// 300, health upgrade 60, max damage 30, damage upgrade 6 and punch 30 in the first list,
		// and health 140, flick 15 and punch 30 in the second. At level 1 both lists start at 100
		// health.
		for (int level = 1; level <= 7; level++)
		{
			HandProperties.handProperties.Add(new HandProperty { HandMaxHealth = 100 * level, Hand_HealthUpgradeFactor = 20 * level, HandMaxDamage = 10 * level, HandDamage_UpgFactor = 2 * level, HandPunchDamage = 10 * level });
			HandProperties.handProperties2.Add(new HandProperty2 { HandHealth = 80 + 20 * level, HandFlickDamage = 5 * level, HandPunchDamage = 10 * level });
		}
		// Large enough that a level-1 hand can hold the store's level-1 prices (20 to 200) before levelling up.
		HandProperties.XP_Thresholds = new List<float> { 100, 400, 800, 1600, 3200, 6400, 12800, 25600 };
		// Made at the root because InGameUpper does not exist yet; BuildInGame moves it under that
		// panel later.
		HandProperties.Ingame_LevelValueText = Obj("Ingame_LevelValueText", null, false);
	}

	static void BuildMenu()
	{
		GameObject camParent = Obj("CamParent");
		Menu = camParent.Add<MenuAnim>();
		Entry.Cam_Parent = camParent;
		// The camera's animator also plays the in-game panels' entry; its clip hands over to GameON,
		// and the game camera's clip ends by bringing the hand in.
		Menu.CamParent = Anim(camParent).On("INGAMEUP", 0.5f, "GameON").On("GAMECAM", 0.5f, "CheckStartGame_Cond");
		// Both fields hold the same Animator, so a parameter set through either one reaches the
		// camera parent's single controller.
		Menu.InGameUpperPanel = Menu.CamParent;

		MenuCanvas = Obj("MenuCanvas");
		Menu.MenuCanvas = MenuCanvas;
		Menu.TopPanel = AnimObj("TopPanel", MenuCanvas);
		Menu.DownPanel = AnimObj("DownPanel", MenuCanvas);
		Menu.ScrollRectPanel = AnimObj("ScrollRectPanel", MenuCanvas);
		Menu.EnergyBar = AnimObj("EnergyBarPanel", MenuCanvas);

		GameObject stats = Obj("HandStats", MenuCanvas);
		Menu.HandStats = stats;
		Menu.HS = Anim(stats);
		// The menu stat labels are filled into HandProperties here, which is why BuildManagers
		// must already have made it.
		HandProperties.HandHealth_Stats = Label("HealthStats", stats);
		HandProperties.HandPunch_Stats = Label("PunchStats", stats);
		HandProperties.HandFlick_Stats = Label("FlickStats", stats);
		HandProperties.HandLevel_Text = Label("HandLevel", stats);
		HandProperties.XP_Text = Label("XP", stats);
		HandProperties.XP_FillBar = Picture("XP_FillBar", stats);
		HandProperties.MenuHealthStat_Particle = Obj("HealthStatParticle", stats, false);
		HandProperties.MenuHealthStat_Anim = Obj("HealthStatAnim", stats, false);
		HandProperties.MenuPunchStat_Particle = Obj("PunchStatParticle", stats, false);
		HandProperties.MenuFlickStat_Particle = Obj("FlickStatParticle", stats, false);

		// Its store wisp label is set further down, once the upgrade bar's labels exist.
		WispNKills_Mgr counts = MenuCanvas.Add<WispNKills_Mgr>();
		counts.MenuWisps_Text = Label("MenuWisps", Menu.TopPanel.gameObject);
		counts.MenuKills_Text = Label("MenuKills", Menu.TopPanel.gameObject);

		// Energy: the bar and its ten countdown texts, one per step.
		GameObject energy = Obj("EnergyBarCanvas", MenuCanvas);
		Menu.EnergyBarCanvas = energy;
		EnergyBar bar = energy.Add<EnergyBar>();
		bar.energyFill = Picture("EnergyFill", energy);
		bar.speed = 0.5f;
		// totalSteps matches the ten timer labels. The loop names them EnergyTimer1 to
		// EnergyTimer10, so list index i-1 holds step i.
		bar.totalSteps = 10;
		bar.TimeToAdd = 10;
		bar.Bars = new List<GameObject>();
		for (int i = 1; i <= 10; i++) bar.Bars.Add(Label("EnergyTimer" + i, energy, "", false).gameObject);

		// Mode buttons and the three button panels.
		GameObject modeChange = Obj("ModeChange", Menu.DownPanel.gameObject);
		// ModeChanger shares MenuAnim's panel animators and particles so both can drive the same
		// buttons. Its MenuAnim field is the camera parent object, not the Animator.
		Modes = modeChange.Add<ModeChanger>();
		Menu.ModeChanger = modeChange;
		Menu.ModeChange = Anim(modeChange);
		Modes.ModeAnimator = Menu.ModeChange;
		Modes.MenuAnim = camParent;
		Modes.StorySelected_Highlight = Obj("StorySelected_Highlight", modeChange);
		Modes.EndlessSelected_Highlight = Obj("EndlessSelected_Highlight", modeChange, false);
		// StoryMode starts true, and only the endless highlight gets the false argument, so the
		// two agree at start.
		Modes.StoryMode = true;
		Button("ModeButton", modeChange, Modes.ModeChangerMove, Sounds.Button_Sound);
		Button("StoryMode", modeChange, Modes.StoryM, Sounds.Button_Sound);
		Button("EndlessMode", modeChange, Modes.EndlessM, Sounds.Button_Sound);

		GameObject play = Obj("PlayPanel", Menu.DownPanel.gameObject);
		Menu.Play = Anim(play);
		Modes.PlayButton = Menu.Play;
		// Play goes through the energy bar's check, not straight to Entry's start methods.
		Button("Play", play, bar.CheckEnergyBar_Status, Sounds.Button_Sound);

		GameObject sett = Obj("SettingsButtons", Menu.DownPanel.gameObject);
		Menu.Sett = Anim(sett);
		Modes.Sett = Menu.Sett;
		Button("SettingsButton", sett, Menu.SettAnim, Sounds.Button_Sound);
		Menu.SettParticle = Obj("SettParticle", sett);
		Modes.SettParticle = Menu.SettParticle;
		GameObject music = Obj("Music", sett);
		Menu.musicOn = Obj("MusicOn", music);
		Menu.musicOff = Obj("MusicOff", music);
		Menu.OffLine_Music = Obj("OffLine_Music", music, false);
		// A toggle that is on marks the sound off, as MenuAnim.bool_changed reads it.
		Toggle musicToggle = Obj("MusicToggle", music).Add<Toggle>(t => t.isOn = false);
		// Both listeners run on each change: MenuAnim updates its on and off icons, and BG_Toggle
		// switches the menu music.
		musicToggle.onValueChanged.AddListener(Menu.bool_changed);
		BG_Toggle menuMusic = music.Add<BG_Toggle>();
		menuMusic.BG_Sound = Sounds.MenuBG;
		musicToggle.onValueChanged.AddListener(on => menuMusic.OnToggle());
		GameObject sfx = Obj("Sfx", sett);
		Menu.sfxOn = Obj("SfxOn", sfx);
		Menu.sfxOff = Obj("SfxOff", sfx);
		Menu.OffLine_SFX = Obj("OffLine_SFX", sfx, false);
		Toggle sfxToggle = Obj("SfxToggle", sfx).Add<Toggle>(t => t.isOn = false);
		sfxToggle.onValueChanged.AddListener(Menu.bool_changed2);
		// The sound-effects toggle also tells the sounds manager to reread the settings.
		sfxToggle.onValueChanged.AddListener(on => Sounds.Update_Music_Settings());
		Button("SettingsOpen", sett, Menu.SettingsOn, Sounds.Button_Sound);

		GameObject leaderboard = Obj("LeaderBoardButtons", Menu.DownPanel.gameObject);
		Menu.LeaderBoard = Anim(leaderboard);
		Modes.LeaderBoard = Menu.LeaderBoard;
		Button("LeaderBoardButton", leaderboard, Menu.LBAnim, Sounds.Button_Sound);
		Menu.LBParticle = Obj("LBParticle", leaderboard);
		Modes.LBParticle = Menu.LBParticle;

		// The story scroll that opens in story mode; its button starts story play.
		GameObject scroll = Obj("ScrollCanvas", null, false);
		Menu.ScrollCanvas = scroll;
		Modes.ScrollCanvas = scroll;
		Modes.SC = Anim(scroll);
		Modes.StoryButtons = AnimObj("StoryButtons", scroll);
		// In story mode, play starts from this scroll's button through Entry, not from the Play
		// button above.
		Button("StoryStart", Modes.StoryButtons.gameObject, Entry.startDirect_Gameplay);

		Menu.store = Obj("store", MenuCanvas, false);
		Menu.CoverWV = Obj("CoverWV", MenuCanvas, false);
		Menu.BuyWisps = Obj("BuyWisps", MenuCanvas, false);
		StoreCanvas = Obj("StoreCanvas", null, false);
		Menu.StoreCanvas = StoreCanvas;
		Menu.Credits = Obj("Credits", null, false);
		Menu.CreditsPanel = Anim(Menu.Credits);
		Menu.Settings = Obj("Settings", null, false);
		// The Settings screen, which holds the Credits button, goes at the end of its closing clip.
		Menu.SettingsPanel = Anim(Menu.Settings).On("!SETTDOWN", 0.5f, "Off");
		// This SettingsOpt is separate from the one BuildIntro adds to the story canvas.
		Menu.Settings.Add<SettingsOpt>();
		Button("SettingsBack", Menu.Settings, Menu.SettingsOff, Sounds.Button_Sound);
		Menu.cardPanel = Obj("CardPanel", null, false);
		Menu.CardPlacementCanvas = Obj("CardPlacementCanvas", null, false);
		Menu.StoryPanel = AnimObj("StoryPanel", null);
		Menu.TutorialCanvas = Obj("TutorialCanvas", null, false);
		Menu.BloodSplatterCanvas = Obj("BloodSplatterCanvas");

		// The store, its upgrade bar and the billing buttons' owner.
		Store = Obj("IAP_Manager").Add<IAP_Manager>();
		// Placed under StoreCanvas, so StoreCanvas must be made first.
		Upgrade = Obj("UpgradeBar", StoreCanvas).Add<BarUpgrade>();
		Store.barUpg_Scr = Upgrade;
		Upgrade.redfill = Picture("RedFill", Upgrade.gameObject);
		Upgrade.health = Picture("HealthBar", Upgrade.gameObject);
		Upgrade.damage = Picture("DamageBar", Upgrade.gameObject);
		Upgrade.speed = 0.5f;
		Upgrade.totalSteps = 5;
		Upgrade.upgradeText = Label("UpgradePrice", Upgrade.gameObject);
		Upgrade.wcText = Label("StoreWisps", Upgrade.gameObject);
		Upgrade.wallet = Label("Wallet", Upgrade.gameObject);
		// The wisp counter and the upgrade bar share one Text, so both write to the same store
		// label.
		counts.Store_WispText = Upgrade.wcText;
		// Buttons and labels whose state the store changes are kept as GameObjects.
		Store.DoubleFlick_PurchaseButton = Button("BuyDoubleFlick", StoreCanvas, Store.BuyDouble_Flick).gameObject;
		Store.DoubleFlick_PurchasedText = Label("DoubleFlickPurchased", StoreCanvas, "purchased").gameObject;
		Store.DoubleFlick_PurchasedLite = Obj("DoubleFlickLite", StoreCanvas);
	}

	static void BuildInGame()
	{
		InGameCanvas = Obj("InGameCanvas", null, false);
		Menu.InGameCanvas = InGameCanvas;
		InGameUpper = Obj("InGameUpperPanel", InGameCanvas);
		InGameLower = Obj("InGameLowerPanel", InGameCanvas);
		Menu.InGameLowerPanel = Anim(InGameLower);

		// The flick input is a button on the whole in-game canvas that calls the hand's collision
		// check.
		Button("Flick", InGameCanvas, Events.detect_Collision);
		Button("EndlessStart", InGameCanvas, Entry.StartEndless_Mode);
		Events.LifeBarImage = Picture("LifeBar", InGameUpper);
		Events.LifeText = Label("LifeText", InGameUpper);
		Events.WispCount_Text = Label("WispCount", InGameUpper, "0");
		Events.Score_Text = Label("Kills", InGameUpper, "0");
		Events.ShieldCheatText = Label("ShieldCheatText", InGameUpper, "Shield = OFF");
		Events.Difficulty_Text = Label("Difficulty_Text", InGameUpper);
		Events.EnemyNumber_Text = Label("EnemyNumber_Text", InGameUpper);
		HandBehaviour.InGame_TimerText = Label("EndlessTimer", InGameUpper, "00:00");
		HandProperties.GameHandHealth_Stats = Label("GameHealthStats", InGameUpper);
		HandProperties.GameHandPunch_Stats = Label("GamePunchStats", InGameUpper);
		HandProperties.GameHandFlick_Stats = Label("GameFlickStats", InGameUpper);
		HandProperties.GameHandLevel_Text = Label("GameHandLevel", InGameUpper);
		HandProperties.GameXP_Text = Label("GameXP", InGameUpper);
		HandProperties.GameXP_FillBar = Picture("GameXP_FillBar", InGameUpper);
		// Finishes the move begun in BuildManagers; SetParent with one argument keeps the label's
		// world position.
		HandProperties.Ingame_LevelValueText.transform.SetParent(InGameUpper.transform);

		// The rage meter and the power buttons.
		Rage = InGameLower.Add<RageManager>();
		Rage.punchFill = Picture("PunchFill", InGameLower);
		Rage.totalFill_time = 10;
		Rage.StartLevel = 5;
		Rage.MinLimit = 5;
		Rage.UpgradeFact = 1;
		// The punch button is a child of the punch fill image, so the fill must be assigned first.
		// Entry later takes the same button object.
		Events.PunchButton = Button("PunchButton", Rage.punchFill.gameObject, Events.PunchAnimOn).gameObject;
		Events.PowerUpImage = Picture("RageFill", InGameLower);
		Rage.levitateFill = Picture("LevitateFill", InGameLower);
		Rage.levitateButton = Button("LevitateButton", Rage.levitateFill.gameObject, Events.LevitateAnimOn);
		Rage.shieldFill = Picture("ShieldFill", InGameLower);
		Rage.shieldButton = Button("ShieldButton", Rage.shieldFill.gameObject, Events.ShieldAnimOn);

		// These managers start at the root with the false argument, and Entry holds them for later
		// use.
		Entry.EnemyAssetManager = Obj("EnemyAssetManager", null, false);
		Entry.EndlessManager = Obj("EndlessManager", null, false);
		Entry.IngameTutorialManager = Obj("InGameTutorial", null, false);
		Entry.continueTimer_Text = Label("ContinueTimer", InGameCanvas, "", false);
		Entry.Alert_Gameobj = Obj("BossAlert", InGameCanvas, false);
		Entry.TutorialPanel = Obj("TutorialPanel", InGameCanvas, false);
		Entry.PunchButton = Events.PunchButton;
		// Made under the tutorial panel, which must be created on the line above it.
		Entry.PunchTutorialText = Label("PunchTutorialText", Entry.TutorialPanel, "", false).gameObject;
		Entry.LowerPanel = InGameLower;
		Entry.watchVideoPunchFill_Panel = Obj("PunchFillVideoPanel", InGameCanvas, false);

		ContinuePanel = Obj("ContinuePanel", InGameCanvas, false);
		Events.ContinuePanel = ContinuePanel;
		GameOverGO = Obj("GameOver", null, false);
		// One GameOver object and one Animator are shared by Menu and Events, so both drive the
		// same panel.
		Menu.GameOver = GameOverGO;
		Events.GameOverGO = GameOverGO;
		Menu.GameOverPanel = Anim(GameOverGO);
		Events.GameOver_anim = Menu.GameOverPanel;
		Menu.pausePanel = Obj("PausePanel", null, false);
		// Separate from pausePanel above: that field holds an object, this one an Animator on its
		// own object.
		Menu.PausePanel = AnimObj("PausePanelAnim", null);
	}

	// The first-run dialogue between the hand and Death.
	static void BuildIntro()
	{
		GameObject intro = Obj("StoryCanvas", null, false);
		Entry.Story_Canvas = intro;
		StoryFinished finished = intro.Add<StoryFinished>();
		finished.StoryCanvas = intro;
		Speech_Text speech = intro.Add<Speech_Text>();
		speech.HandDialogue = Label("HandDialogue", intro);
		speech.DeathDialogue = Label("DeathDialogue", intro);
		// One animator plays both speech bubbles and Death; a bubble that has shown enables Next.
		Animator bubbles = Anim(intro).On(null, 0.5f, "InitiateStory").On("DD", 1f, "NextON").On("HD", 1f, "NextON").On("SE", 1.5f, "StoryEnded");
		// All three fields share one Animator, so a parameter set for one bubble or for Death goes
		// to the same controller.
		speech.HandSpeechB = bubbles;
		speech.DeathSpeechB = bubbles;
		speech.Death = bubbles;
		// finished.NextOFF takes the argument slot where the menu buttons pass
		// Sounds.Button_Sound.
		speech.NEXT = Button("Next", intro, speech.NextNumber, finished.NextOFF);
		SettingsOpt opener = intro.Add<SettingsOpt>();
		// The button sits on the menu's top panel, so BuildMenu must already have run; it calls
		// this SettingsOpt on the story canvas.
		Button("Intro", Menu.TopPanel.gameObject, opener.On);
	}
}
