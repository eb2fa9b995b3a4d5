using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 8: bosses and fireballs.
public class BossTests : GameTest
{
	static float Life { get { return Events._Inst.handLife; } }
	static string Health(string boss) { return Object(boss + "/BossHealth").GetComponent<TextMesh>().text; }

	void StartStory(int tier)
	{
		Start("GamePlay", Int("InGameTutorial", 1), Int("selectedDifficulty", tier));
		Play("wait 2", "click Play", "wait 1", "click StoryStart");
	}

	void Until(Func<bool> done, float seconds = 20)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f) Play("wait 0.1");
		Assert.True(done(), "timed out");
	}

	// Flicks each fireball back as it reaches the hand, until the boss is down to that life.
	void FlickFireBalls(BossEnemyScript boss, float life)
	{
		while (boss.BossLife > life)
		{
			Until(() => Events._Inst.BossFireBalls.Count > 0);
			float before = boss.BossLife;
			Play("click Flick");
			Until(() => boss.BossLife < before, 3);
		}
	}

	[Fact]
	public void BossFallsInThrowsFireBallsAndTakesThemBack()
	{
		StartStory(2);
		// A fireball enemy bounces in; flicked at the hand, it flies off and hurts nothing.
		GameObject f = Object("FireBallEnemy1");
		Until(() => Events._Inst.FireBallEnemies.Count > 0);
		Play("click Flick", "wait 0.1");
		Assert.True(f.GetComponent<Rigidbody2D>().velocity.x > 0);
		Play("wait 2");
		Assert.False(f.activeSelf);
		Assert.Equal(100, Life);
		// The boss comes: the alert shows for 2 s, it lands with the fight text and the shake.
		GameObject boss = Object("DarkAuraBoss1");
		Until(() => boss.activeSelf);
		Assert.True(Object("BossAlert").activeInHierarchy);
		Assert.Equal("15", Health("DarkAuraBoss1"));
		Until(() => Object("BossFight_Text").activeSelf, 2);
		Assert.Equal(2, Object("MainCamera").GetComponent<Animator>().GetInteger("Shake_State"));
		Play("wait 2");
		Assert.False(Object("BossAlert").activeSelf);
		// It stops at its collider and throws; an unflicked fireball costs the boss's damage.
		Until(() => boss.GetComponent<Animator>().GetBool("Attack"));
		Assert.InRange(boss.transform.position.x, 4.5f, 6f);
		Until(() => Life < 100);
		Assert.Equal(90, Life);
		// Flicked back, a fireball takes the hand's flick damage off the boss.
		FlickFireBalls(boss.GetComponent<BossEnemyScript>(), 10);
		Assert.Equal("10", Health("DarkAuraBoss1"));
		Assert.Equal(10, boss.GetComponent<BossEnemyScript>().BossLife);
	}

	[Fact]
	public void CutThroatThrowsTwoAndItsDeathStartsTheNextTierFiveSecondsLater()
	{
		StartStory(3);
		GameObject boss = Object("CutThroatBoss1");
		Until(() => Object("CutThroatFireBall2") != null && Object("CutThroatFireBall2").activeInHierarchy);
		Assert.True(Object("CutThroatFireBall1").activeInHierarchy);
		Assert.Equal(FireBall.FireBallType.CutThroat, Object("CutThroatFireBall1").GetComponent<FireBall>().fireEnemyType);
		Assert.Same(Events._Inst.FireBallEnemyTarget.transform, Object("CutThroatFireBall1").GetComponent<Launcher>()._bullseye);
		FlickFireBalls(boss.GetComponent<BossEnemyScript>(), 0);
		// Its health text goes at 0, the skull shows, the screen clears.
		Assert.False(Object("CutThroatBoss1/BossHealth").activeSelf);
		Assert.NotNull(Find<TextMesh>("BossSkull(Clone)"));
		Assert.Empty(Events._Inst.SpawnedEnemyList);
		Play("wait 4.5");
		Assert.Equal(3, EnemyAssetManager.Instance.d);
		Play("wait 1");
		Assert.Equal(4, EnemyAssetManager.Instance.d);
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedEnemies"));
		Assert.True(Object("DeathBoss1").activeSelf);
		Play("wait 3");
		Assert.Equal(4, EnemyAssetManager.Instance.d);
	}

	[Fact]
	public void DeathRetreatsAtItsHealthEventsAndComesBack()
	{
		StartStory(4);
		GameObject boss = Object("DeathBoss1");
		DeathBehaviour death = boss.GetComponent<DeathBehaviour>();
		Until(() => Events._Inst.EnemyClassList.Count > 0);
		Assert.Equal(16, death.HealthEvent);
		Play("click Flick", "wait 1");
		// 15 life is under the 80 % event: it retreats, and the next event is 25 % lower.
		Assert.True(death.MoveBackward);
		Assert.Equal(11, death.HealthEvent);
		Until(() => boss.GetComponent<Animator>().GetBool("Attack"));
		Assert.InRange(boss.transform.position.x, 14.5f, 15f);
		// It throws Death's fireballs with its muzzle flash, and rolls a drifting one.
		Until(() => Object("DeathFireBall1").activeInHierarchy, 2);
		Assert.True(Object("DeathFireBall1").GetComponent<FireBall>().isDeathFireBall);
		Until(() => Object("DriftingFireBall1").activeInHierarchy, 2);
		FlickFireBalls(boss.GetComponent<BossEnemyScript>(), 10);
		Play("wait 1");
		Assert.True(death.MoveForward);
		Until(() => Events._Inst.EnemyClassList.Count > 0);
		Assert.InRange(boss.transform.position.x, -5f, -3.5f);

		// At the hand, its close attack (Attack2) hurts by its damage, and a fireball clip only by the fireball.
		Animator anim = boss.GetComponent<Animator>();
		float life = Life;
		Until(() => !anim.GetBool("Attack2"), 2);
		Assert.Equal(life - boss.GetComponent<Enemy_Behaviour>().DamageToHand, Life);
		Until(() => anim.GetBool("Attack"), 6);
		life = Life;
		Until(() => !anim.GetBool("Attack"), 1);
		Play("wait 0.5");
		Assert.Equal(life - boss.GetComponent<FireBallManager>().FireBall_Damage, Life);
	}
}
