using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// Story play (jobs 6, 7, 12, 13): the play field, the enemy prefabs and their pools, the story tiers, wisps,
// powers, the in-game tutorial and the hand stats' refresh. For other parts it exposes: the enemy prefabs
// GrimEnemyPrefab, FatEnemyPrefab, GoodGuyPrefab (and, from GamePlayScene.Bosses.cs, FireBallEnemyPrefab,
// DarkAuraBossPrefab, CutThroatBossPrefab, DeathBossPrefab), each a full enemy (Rigidbody2D, box, Animator with
// the clips' events, Enemy_Behaviour, BossEnemyScript, InnerEnemySpawner, DistanceCalc); EnemyPools, the story
// PoolManagers indexed by Item.EnemiesChoose (null where a kind is unused); Tiers, the story Database list;
// SpawnPoint (x 12 y 2: enemies drop in and walk left to the hand at x -6), Ground (top at y -2.5), MainCamera.
public static partial class GamePlayScene
{
	public static GameObject GrimEnemyPrefab, FatEnemyPrefab, GoodGuyPrefab;
	public static List<PoolManager> EnemyPools;
	public static List<Database> Tiers;
	public static EnemyAssetManager StoryEnemies;
	public static GameObject SpawnPoint, Ground, MainCamera, PoolRoot;
	public static ParticleSystem_Handler Particles;

	static partial void Story()
	{
		BuildField();
		BuildEnemies();
		BuildWisps();
		BuildPowers();
		BuildTutorial();
		BuildHandStats();
	}

	// Ground, end point, impulse stop, the camera that shakes and the blood splatter.
	static void BuildField()
	{
		// The hand's full life as the inspector holds it; Events takes it as the base of the hit-back thresholds.
		HandBehaviour.HandHealth = 100;
		Ground = Obj("Ground", null, true, "Ground").At(0, -3);
		Box(Ground, 60, 1);
		Obj("GroundOBJ", null, true, "GroundOBJ").At(0, -2.5f);
		GameObject end = Obj("EndPoint", null, true, "EndPoint").At(-10, 2);
		Box(end, 1, 10);
		GameObject stop = Obj("EnemyImpulseStop", null, true, "EnemyImpulseStop").At(7, 0);
		Box(stop, 1, 10, true);
		stop.Add<EnemyImpulseStop_Col>();
		SpawnPoint = Obj("EnemySpawnPoint").At(12, 2);

		MainCamera = Obj("MainCamera").At(0, 0);
		MainCamera.Add<Camera>();
		Events.CameraAnim = Anim(MainCamera).On("Shake_State", 0.5f, "ResetCamAnim");
		MainCamera.Add<CameraZoom_Point>();

		Menu.BloodSplatterCanvas.Add<BloodSplatter_Scr>();
		Anim(Menu.BloodSplatterCanvas).On("StartBloodSplatter", 0.5f, "turnOff_Splatter");
		Events.bloodSplatter_Anim = Anim(Menu.BloodSplatterCanvas);
	}

	// An attack clip plays while Attack is on, until Death cuts it short.
	const string Attack = "Attack&!Death";

	// An enemy as its prefab: body, box, the clips' events and the scripts that drive it.
	static GameObject EnemyPrefab(string name, Enemy_Behaviour.CharacterType type, string tag = "Enemy", int wisps = 3)
	{
		GameObject e = Obj(name, null, true, tag);
		e.Add<Rigidbody2D>(b => { b.drag = 4; b.freezeRotation = true; });
		Box(e, 1, 2);
		// Attack: hurt the hand (a ranged boss's Attack is its fireball clip, which hurts only by its fireballs),
		// then wait the attack rate; hit: turn back; death (which cuts both short): wisps, sound, removal.
		Animator anim = Anim(e);
		if (type != Enemy_Behaviour.CharacterType.BossRanged) anim.On(Attack, 0.5f, "DamageHandLife");
		anim.On(Attack, 0.6f, "Calculate_AttackRate").On("Hit&!Death", 0.5f, "TurnEnemyBack")
			.On("Death", 0.3f, "GenerateWisp").On("Death", 0.3f, "PlayDeath_Sound").On("Death", 1f, "DestroyEnemy");
		Enemy_Behaviour enemy = e.Add<Enemy_Behaviour>();
		enemy.CharType = type;
		enemy.startImpulseForce = 4;
		enemy.damageForce = 500;
		enemy.ElivationDistance = 2;
		enemy.HealthToHand = 20;
		enemy.DamageInc_Factor = 1;
		enemy.forcePosition = Obj("ForcePosition", e).transform;
		enemy.HitParticle_Pos = Obj("HitParticle", e, false);
		enemy.shadow = Obj("Shadow", e).Add<SpriteRenderer>();
		enemy.AttackSound = Sound("AttackSound", e);
		enemy.DeathSound = Sound("DeathSound", e);
		e.Add<BossEnemyScript>().WispGenCount = wisps;
		e.Add<InnerEnemySpawner>();
		e.Add<DistanceCalc>().maxDistance = 3;
		return e;
	}

	static PoolManager Pool(Item.EnemiesChoose kind, GameObject prefab, int size = 4)
	{
		PoolManager pool = Obj(prefab.name + "_Pool", PoolRoot).Add<PoolManager>();
		pool.Enemy = prefab;
		pool.Enemy_List = new List<GameObject>();
		pool.poolSize = size;
		EnemyPools[(int)kind] = pool;
		return pool;
	}

	// One story entry: who, how hard it hits, how much life, how fast, how many.
	static Item Wave(Item.EnemiesChoose who, float damage, float health, float speed, float count = 1, bool boss = false)
	{
		return new Item(null)
		{
			EnemyChoice = who, DamageToHand = damage, AttackRate = 1.5f, Health = health, MovementSpeed = speed,
			EnemyNumber = count, multEnTimeGap = 1.5f, screenTimeGap = 0.5f, nextEnemyTimer = 8, IsBoss = boss,
			nextEventHealthFact = new List<float>(), ChoosingWindow = new List<int>()
		};
	}

	static Database Tier(params Item[] waves)
	{
		Database tier = ScriptableObject.CreateInstance<Database>();
		tier.Stroyline_Difficulty = new List<Item>(waves);
		tier.HandPunchDamage_UPG = 10;
		Tiers.Add(tier);
		return tier;
	}

	static void BuildEnemies()
	{
		GrimEnemyPrefab = Prefab(EnemyPrefab("GrimEnemy", Enemy_Behaviour.CharacterType.NormalEnemy));
		GameObject fat = EnemyPrefab("FatEnemy", Enemy_Behaviour.CharacterType.FatEnemy, wisps: 5);
		fat.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 2.5f);
		FatEnemyPrefab = Prefab(fat);
		GoodGuyPrefab = Prefab(EnemyPrefab("GoodGuy", Enemy_Behaviour.CharacterType.NotEnemy, wisps: 0));

		// Pools stand outside the story manager, so their copies exist before it first wakes.
		PoolRoot = Obj("EnemyPools").At(12, 2);
		EnemyPools = new List<PoolManager>(new PoolManager[System.Enum.GetValues(typeof(Item.EnemiesChoose)).Length]);
		Pool(Item.EnemiesChoose.Grim, GrimEnemyPrefab);
		Pool(Item.EnemiesChoose.BigGrim, FatEnemyPrefab, 2);
		Pool(Item.EnemiesChoose.DamnedSoul, GoodGuyPrefab, 2);

		// Tier one: a single grim, a group of three, a single; tier two: the fat one and a good guy.
		Tiers = new List<Database>();
		Tier(Wave(Item.EnemiesChoose.Grim, 10, 50, 3), Wave(Item.EnemiesChoose.Grim, 10, 50, 3, 3), Wave(Item.EnemiesChoose.Grim, 10, 100, 3));
		Tier(Wave(Item.EnemiesChoose.BigGrim, 15, 100, 2), Wave(Item.EnemiesChoose.DamnedSoul, 0, 50, 3), Wave(Item.EnemiesChoose.Grim, 10, 100, 3));

		StoryEnemies = Entry.EnemyAssetManager.Add<EnemyAssetManager>();
		StoryEnemies.D = Tiers;
		StoryEnemies.SpawnPosition = SpawnPoint;
		StoryEnemies.EnemyPools = EnemyPools;
	}

	// Wisp managers, each with the wisps it sends to the hand.
	static void BuildWisps()
	{
		GameObject manager = Obj("WispManager");
		WispManager wm = manager.Add<WispManager>();
		wm.spawnPoint = manager;
		wm.SplitOffset = 0.5f;
		wm.DestroyTime = 5;
		wm.wisps = new List<GameObject>();
		wm.tempSelectedWisps = new List<WispFunctionality>();
		for (int i = 1; i <= 5; i++)
		{
			GameObject wisp = Obj("Wisp" + i, manager, false);
			wisp.Add<Rigidbody2D>().isKinematic = true;
			Box(wisp, 0.3f, 0.3f, true);
			wisp.Add<WispFunctionality>().speed = 10;
			wm.wisps.Add(wisp);
		}
		WispMgr_Pool pool = Obj("WispMgr_Pool").Add<WispMgr_Pool>();
		pool.wispManager = Prefab(manager);
		pool.wispPoolSize = 6;
	}

	// Hides the object some seconds after it shows, as a particle system set to disable itself when done.
	static GameObject AutoHide(GameObject target, float seconds = 1f)
	{
		GameObject clip = Obj("Clip", target);
		Anim(clip).On(null, seconds, "End");
		clip.Add<EndAnim>();
		return target;
	}

	// The hand's power clips, the shield, the swipes and the power meters.
	static void BuildPowers()
	{
		Animator hand = Events.anim;
		hand.On("Punch", 0.2f, "Punch").On("Punch", 0.6f, "PunchAnimOff");
		hand.On("Levitate", 0.2f, "startToLevitate").On("Levitate", 0.2f + Events.levitationTime, "StopLevitate")
			.On("Levitate", 0.4f + Events.levitationTime, "LevitateAnimOff");
		hand.On("Shield", Events.shieldTime, "ShieldAnimOff");
		Hand.Add<PowerUp_Gestures>(g => { g.android = true; g.minSwipeDistY = 100; g.minSwipeDistX = 150; });
		AutoHide(Events.PunchParticle);

		ParticleSystem_Handler particles = Obj("ParticleSystem_Handler").Add<ParticleSystem_Handler>();
		particles.HandShield = Obj("HandShield", Hand, false).Add<ParticleSystem>();
		particles.poolSize = 3;
		particles.Hit_BossFireball_List = new List<GameObject>();
		particles.Hit_EnemyFireball_List = new List<GameObject>();
		particles.Boss_SkullParticle_List = new List<GameObject>();
		particles.DarAura_Puff_List = new List<GameObject>();
		particles.CutThroat_Puff_List = new List<GameObject>();
		particles.CrystalDrake_Puff_List = new List<GameObject>();
		particles.Death_Puff_List = new List<GameObject>();
		Particles = particles;

		AutoHide(HandProperties.Ingame_LevelValueText, 1.5f).Add<Text>().text = "level up";
	}

	// The first story game: the tutorial panel, then the flick, wisps and punch lessons with their own enemies.
	static void BuildTutorial()
	{
		GameObject tutorial = Entry.IngameTutorialManager;
		InGameTutorial lessons = tutorial.Add<InGameTutorial>();
		Entry.PunchTutorialText.GetComponent<Text>().text = "fill the meter, then punch";
		// Starting the lessons brings the hand in again, so that it arrives with the game to start.
		Button("TutorialGo", Entry.TutorialPanel, () => Entry.TutorialPanel.SetActive(false), () => Entry.SetStart_Gameplay(true),
			Events.HandDeath_Disable, Menu.CheckStartGame_Cond);

		GameObject texts = Obj("TutorialTexts", InGameCanvas);
		lessons.TapToFlick_Text = Label("TapToFlick", texts, "tap to flick", false).gameObject;
		lessons.FlickTillDeath_Text = Label("FlickTillDeath", texts, "flick till it dies", false).gameObject;
		lessons.UseWisps_Text = Label("UseWisps", texts, "wisps level your hand up", false).gameObject;
		Button("UseWispsOK", lessons.UseWisps_Text, () => lessons.UseWispsText_Events(0));
		lessons.Ext_TutorialPanel = Obj("PunchTutorialPanel", InGameCanvas, false);
		Label("PunchNow", lessons.Ext_TutorialPanel, "punch them all");
		PauseAnim time = lessons.Ext_TutorialPanel.Add<PauseAnim>();
		Button("PunchTutorialGo", lessons.Ext_TutorialPanel, time.unpauseGame, Events.PunchAnimOn,
			() => lessons.Ext_TutorialPanel.SetActive(false), Entry.Set_Tutorial_Done);
		lessons.orig_Panel = InGameLower;
		lessons.punchbutton = Events.PunchButton;

		// The lesson enemies stand in the scene; their attack clip stops for the lesson, their death shows the wisps.
		GameObject TutorialEnemy(string name, GameObject prefab, float life, bool active)
		{
			GameObject e = Object.Instantiate(prefab, SpawnPoint.transform.position, Quaternion.identity);
			e.name = name;
			e.transform.SetParent(tutorial.transform);
			e.SetActive(active);
			e.GetComponent<BossEnemyScript>().BossLife = life;
			e.GetComponent<Enemy_Behaviour>().MovementForce = 3;
			e.GetComponent<Enemy_Behaviour>().DamageToHand = 5;
			Anim(e).On(Attack, 0.3f, "StopAttack_Tutorial").On("Death", 0.5f, "useWisps_Tutorial");
			return e;
		}
		// Nothing saves "PunchTutorial", so the punch lesson's enemies must fall to the one punch.
		lessons.GrimEnemy1 = TutorialEnemy("TutorialGrim", GrimEnemyPrefab, 10, true);
		lessons.GrimEnemy2 = TutorialEnemy("TutorialGrim2", GrimEnemyPrefab, 10, false);
		lessons.BigGrim2 = TutorialEnemy("TutorialBigGrim", GrimEnemyPrefab, 10, false);
	}

	// The menu's stats panel refreshes level, health, punch and flick as its entry clip plays, each time it shows.
	static void BuildHandStats()
	{
		HandStats_Update stats = Menu.HandStats.Add<HandStats_Update>();
		stats.HandStats_Anim = Menu.HS;
		stats.UpgradeSound = Sounds.UpgradeSound;
		Menu.HS.On(null, 0.5f, "Update_Level").On(null, 0.7f, "Update_Health").On(null, 0.9f, "Update_Punch").On(null, 1.1f, "Update_Flick");
		AutoHide(HandProperties.MenuHealthStat_Particle);
		AutoHide(HandProperties.MenuHealthStat_Anim);
		AutoHide(HandProperties.MenuPunchStat_Particle);
		AutoHide(HandProperties.MenuFlickStat_Particle);
	}
}
