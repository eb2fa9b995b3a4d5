using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// Bosses and fireballs (job 8): the boss prefabs and the fireball enemy in the story pools, their tiers, the
// fireball pool, the boss stop and entrance colliders, the hand's fireball trigger, the effect pools.
public static partial class GamePlayScene
{
	public static GameObject FireBallEnemyPrefab, DarkAuraBossPrefab, CutThroatBossPrefab, DeathBossPrefab;
	public static EnemyPool FireBalls;

	static partial void Bosses()
	{
		BuildBossField();
		BuildFireBalls();
		BuildBossEnemies();
		BuildEffects();
	}

	// Where bosses stop and call, where fireball enemies jump, and where fireballs meet the hand.
	static void BuildBossField()
	{
		GameObject stop = Obj("BossStopCollider").At(4, 0);
		Box(stop, 1, 10, true);
		stop.Add<BossStopCollider>(s => { s.darkAura = true; s.cutThroatBitch = true; });
		// Death walks to the hand; it stops here only when it retreats.
		GameObject deathStop = Obj("DeathStopCollider").At(16, 0);
		Box(deathStop, 1, 10, true);
		deathStop.Add<BossStopCollider>().death = true;
		Box(Obj("BossEntrance", null, true, "BossEntrance_Collider").At(5, 0), 0.5f, 10, true);
		Box(Obj("FireBallJump", null, true, "FireBallJump").At(-1.5f, 0), 0.5f, 10, true);
		GameObject onHand = Obj("FireBallOnHand", Hand, true, "FireBallOnHand");
		onHand.transform.localPosition = new Vector3(-1, 0, 0);
		Box(onHand, 0.5f, 6, true);

		Entry.Alert_Gameobj.Add<Text>().text = "boss!";
		GameObject fight = Events.BossFight_Text;
		fight.Add<Text>().text = "fight!";
		fight.Add<Boss_FightText>();
		Anim(fight).On(null, 1.5f, "TurnOff_Text");
		AutoHide(Events.BossEntry_Particle);
	}

	// A boss's fireball: thrown on a parabola at the hand's fireball target, or dropped to drift for Death.
	static GameObject FireBallPrefab(string name, FireBall.FireBallType type, bool death = false)
	{
		GameObject f = Obj(name, null, true, "FireBall");
		f.layer = 13;
		Rigidbody2D body = f.Add<Rigidbody2D>();
		Box(f, 0.5f, 0.5f);
		FireBall ball = f.Add<FireBall>();
		ball.rigBody = body;
		ball.fireEnemyType = type;
		ball.DamagePower = 10;
		ball.initPos = Obj("InitPos", f).transform;
		ball.forcePosition = Obj("ForcePosition", f);
		ball.xForce = 1000;
		ball.yForce = death ? 150 : 0;
		ball.isDeathFireBall = death;
		ball.firballFinalMovement = 10;
		ball.firballFinalJump_Force = 500;
		Launcher launcher = f.Add<Launcher>();
		launcher._bullseye = EnemyFireballTarget.transform;
		launcher.enabled = false;
		ball.fireBall_Launcher = launcher;
		return Prefab(f);
	}

	static void BuildFireBalls()
	{
		FireBalls = Obj("EnemyPool").At(20, 0).Add<EnemyPool>();
		FireBalls.poolParent = Prefab(Obj("FireBallPool"));
		FireBalls.fireball = FireBallPrefab("DarkAuraFireBall", FireBall.FireBallType.DarkAura);
		FireBalls.CutThroat_Fireball = FireBallPrefab("CutThroatFireBall", FireBall.FireBallType.CutThroat);
		FireBalls.DeathFireBall = FireBallPrefab("DeathFireBall", FireBall.FireBallType.Death, true);
		// The fireball that Death's LaunchProjectile rolls along the ground (type 2).
		GameObject drift = Obj("DriftingFireBall", null, true, "FireBall");
		drift.Add<Rigidbody2D>().isKinematic = true;
		Box(drift, 0.5f, 0.5f, true);
		drift.Add<DeathFireBall_Scr>(d => { d.firballFinalMovement = 4; d.speed = 1000; d.forcePosition = Obj("ForcePosition", drift); });
		FireBalls.fireball2 = Prefab(drift);
		// The rage orb flies along its facing; the pool keeps them, the game hands none out.
		GameObject orb = Obj("RageFireBall", null, true, "FireBall");
		orb.transform.rotation = Quaternion.Euler(0, -90, 0);
		orb.Add<Rigidbody2D>().isKinematic = true;
		Box(orb, 0.5f, 0.5f);
		orb.Add<RageFireBallScr>().xMovementSpeed = 5;
		FireBalls.fireorb = Prefab(orb);
		FireBalls.poolSize = 4;
		FireBalls.fireball_List = new List<GameObject>();
		FireBalls.fireball2_List = new List<GameObject>();
		FireBalls.DeathFireBall_List = new List<GameObject>();
		FireBalls.CutThroat_Fireball_List = new List<GameObject>();
		FireBalls.fireorb_List = new List<GameObject>();
	}

	// A boss: a bigger enemy that falls in, shows its health, and throws fireballs from its attack clip.
	static GameObject BossPrefab(string name, string tag, int fireBallType)
	{
		GameObject b = EnemyPrefab(name, Enemy_Behaviour.CharacterType.BossRanged, tag, 5);
		b.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 6);
		BossEnemyScript boss = b.GetComponent<BossEnemyScript>();
		boss.isBoss = true;
		boss.FirBall_Pos = Obj("FireBallPos", b).At(-1, 0);
		boss.bossHealthText = Obj("BossHealth", b).At(0, 4).Add<TextMesh>();
		FireBallManager fire = b.Add<FireBallManager>();
		fire.FireBallType = fireBallType;
		fire.enemyBehav_ = b.GetComponent<Enemy_Behaviour>();
		fire.fireBallGenPoint1 = Obj("FireBallGenPoint1", b).At(-1, 0);
		fire.fireBallGenPoint2 = Obj("FireBallGenPoint2", b).At(-1, -1);
		return b;
	}

	static void BuildBossEnemies()
	{
		GameObject darkAura = BossPrefab("DarkAuraBoss", "DarkAuraEnemy", 1);
		Anim(darkAura).On(Attack, 0.2f, "FireBall_On").On(Attack, 0.4f, "ReleaseFireBall");
		DarkAuraBossPrefab = Prefab(darkAura);

		GameObject cutThroat = BossPrefab("CutThroatBoss", "CutThroatEnemy", 3);
		cutThroat.GetComponent<FireBallManager>().isCutThroat = true;
		Anim(cutThroat).On(Attack, 0.1f, "cutThroatFireBall_Choice").On(Attack, 0.15f, "FireBall_On").On(Attack, 0.2f, "FireBalls_On")
			.On(Attack, 0.4f, "ReleaseFireBall").On(Attack, 0.45f, "ReleaseFireBall2");
		CutThroatBossPrefab = Prefab(cutThroat);

		GameObject death = BossPrefab("DeathBoss", "DeathEnemy", 4);
		death.GetComponent<BossEnemyScript>().FireballType = 2;
		DeathBehaviour behaviour = death.Add<DeathBehaviour>();
		behaviour.HealthEventPercentage = 25;
		behaviour.MuzzleParticle_Obj = Obj("Muzzle", death, false);
		death.GetComponent<Enemy_Behaviour>().damageForce = 300;
		// The fireball clip with its muzzle flash, and the close attack when it reaches the hand.
		Anim(death).On(Attack, 0.1f, "GenerateMuzzle_Flash").On(Attack, 0.2f, "FireBall_On").On(Attack, 0.3f, "LaunchProjectile")
			.On(Attack, 0.4f, "ReleaseDeath_Fireball").On(Attack, 0.5f, "TurnOff_Muzzle")
			.On("Attack2&!Death", 0.5f, "DamageHandLife").On("Attack2&!Death", 0.6f, "Calculate_AttackRate");
		DeathBossPrefab = Prefab(death);

		GameObject f = Obj("FireBallEnemy", null, true, "FireBallEnemy");
		f.Add<Rigidbody2D>().freezeRotation = true;
		Box(f, 0.6f, 0.6f);
		f.Add<FireBallEnemy_Scr>(s =>
		{
			s.MovementForce = 3; s.JumpForce = 350; s.firballFinalJump_Force = 400; s.firballFinalMovement = 4; s.speed = 1500;
			s.Story_DamageDiviser = 1; s.DamageInc_Factor = 1; s.forcePosition = Obj("ForcePosition", f);
		});
		f.Add<InnerEnemySpawner>().isFireBallEnemy = true;
		FireBallEnemyPrefab = Prefab(f);

		Pool(Item.EnemiesChoose.DarkAura, DarkAuraBossPrefab, 1);
		Pool(Item.EnemiesChoose.CutThroatBitch, CutThroatBossPrefab, 1);
		Pool(Item.EnemiesChoose.Death, DeathBossPrefab, 1);
		Pool(Item.EnemiesChoose.FireBall, FireBallEnemyPrefab, 3);

		// Tier three: a fireball enemy, then the dark aura; four: the cut-throat; five: Death; six goes on.
		Tier(Wave(Item.EnemiesChoose.FireBall, 10, 10, 3), Wave(Item.EnemiesChoose.DarkAura, 10, 150, 2, 1, true));
		Tier(Wave(Item.EnemiesChoose.CutThroatBitch, 10, 150, 2, 1, true));
		Tier(Wave(Item.EnemiesChoose.Death, 15, 200, 2, 1, true));
		Tier(Wave(Item.EnemiesChoose.Grim, 10, 50, 3, 3), Wave(Item.EnemiesChoose.BigGrim, 15, 100, 2));
	}

	// Puffs where a flicked fireball hits its boss, fireball hits on the hand, the skull of a dead boss.
	static void BuildEffects()
	{
		GameObject Fx(string name) { return Prefab(AutoHide(Obj(name))); }
		Particles.DarAura_Puff = Fx("DarkAuraPuff");
		Particles.CutThroat_Puff = Fx("CutThroatPuff");
		Particles.Death_Puff = Fx("DeathPuff");
		Particles.Hit_EnemyFireball = Fx("EnemyFireBallHit");
		Particles.Boss_SkullParticle = Fx("BossSkull");
		Particles.Boss_SkullParticle.Add<TextMesh>().text = "skull";
	}
}
