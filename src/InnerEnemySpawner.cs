/*
 * Per-enemy component that applies stats handed in by the spawner and keeps a walking enemy's
 * physics off for ScreenTimeGap after it is enabled. It also tells EnemyAssetManager when to bring
 * the next enemy. Awake caches either FireBallEnemy_Scr or Enemy_Behaviour depending on
 * isFireBallEnemy, plus any BossEnemyScript. When the wait ends, physics resumes and, if
 * callNextEnemy is set, the manager's next-enemy timer starts. Disabling the object, or calling
 * checkNextEnemyCall, requests the next enemy directly unless nextEnemyCalled is already set.
 */
using UnityEngine;
using System.Collections;

public class InnerEnemySpawner : MonoBehaviour {

	public int innerEnemyCount;
	public int EnemyId;
	public bool HandedOver;
	public bool hasInnerEnemy;
	public bool IsInnerEnemy;
	public bool continueSpawning;
	public bool callEnemyAnim;
	public bool IsBoss;
	public int CurrentHealthEvent;
	public int eventHealthCounter;
	public bool callNextEnemy;
	public bool callWhileDeath;
	public bool doneInnerEnemies;
	public bool nextEnemyCalled;
	public float ScreenTimeGap;
	public float EventTriggerTimeGap;
	public BossEnemyScript Bossenemybehav;
	public Enemy_Behaviour enemyBehavScr;
	public FireBallEnemy_Scr fireBallEnScr;
	public bool isFireBallEnemy;

	bool isSpawnDisable;

	int innerEnemyReq_Count;
	int tempEnReqCount;

	void Awake(){
		isSpawnDisable = true;
		callWhileDeath = false;
		IsInnerEnemy = true;
		// Read only in Awake, so the flag must already be set on the object; changing it later
		// does not change which component is cached.
		if (isFireBallEnemy) {
			fireBallEnScr = GetComponent<FireBallEnemy_Scr> ();
		} else {
			enemyBehavScr = GetComponent<Enemy_Behaviour> ();
		}
		Bossenemybehav = GetComponent<BossEnemyScript> ();
		callEnemyAnim = true;
	}

	void OnEnable(){
		eventHealthCounter = 0;
		doneInnerEnemies = false;
		continueSpawning = true;
		waitForScreenTimeGap();
	}

	void OnDisable(){
		
		if (callWhileDeath && !isSpawnDisable) {
		}
		// Disabling counts as the enemy leaving, so a pending next-enemy request is sent here.
		if (callNextEnemy && !nextEnemyCalled) {
			EnemyAssetManager.Instance.CallNextEnemy_Directly ();
			callNextEnemy = false;
		}
		// Cleared for reuse, but OnEnable does not set IsInnerEnemy or callEnemyAnim back to true.
		callWhileDeath = false;
		isSpawnDisable = false;
		nextEnemyCalled = false;
		callNextEnemy = false;
		IsInnerEnemy = false;
		continueSpawning = false;
		callEnemyAnim = false;
	}

	void Update () {
	}

	/// <summary>
	/// Reads the health factor and choosing window for EnemyId from the current difficulty D[d],
	/// using the same counter for both lists. With three entries, counters 0 to 2 read values and
	/// counter 3 sets doneInnerEnemies, so ChoosingWindow must be at least as long.
	/// </summary>
	void UpdateHealthEvent(){
		if(eventHealthCounter < EnemyAssetManager.Instance.D[EnemyAssetManager.Instance.d].Stroyline_Difficulty[EnemyId].nextEventHealthFact.Count){
			CurrentHealthEvent = (int)EnemyAssetManager.Instance.D[EnemyAssetManager.Instance.d].Stroyline_Difficulty[EnemyId].nextEventHealthFact[eventHealthCounter];
			innerEnemyReq_Count = EnemyAssetManager.Instance.D[EnemyAssetManager.Instance.d].Stroyline_Difficulty[EnemyId].ChoosingWindow[eventHealthCounter];
		}else{
			doneInnerEnemies = true;
		}
	}
		
	public void waitForScreenTimeGap(){
		// Fireball enemies have no Enemy_Behaviour cached, so only walking enemies are frozen.
		if(!isFireBallEnemy && enemyBehavScr != null)
			enemyBehavScr.rig_body.simulated = false;
		StartCoroutine (ScreenTimeWait ());
	}
	 

	IEnumerator ScreenTimeWait(){
		// Scaled seconds, so pausing stretches the gap.
		yield return new WaitForSeconds (ScreenTimeGap);
		if(!isFireBallEnemy && enemyBehavScr != null)
			enemyBehavScr.rig_body.simulated = true;
		if (callNextEnemy) {
			EnemyAssetManager.Instance.StartNextEnemy_Timer ();
		}
	}

	IEnumerator EventTriggerWait(){
		yield return new WaitForSeconds (EventTriggerTimeGap);
		enemyBehavScr.Anim.SetBool ("Call", false);
		enemyBehavScr.Anim.SetBool ("Walk", true);
	}

	/// <summary>
	/// Switches to the call animation and returns to walking after EventTriggerTimeGap.
	/// </summary>
	void PlayCallAnim(){
		enemyBehavScr.Anim.SetBool ("Call", true);
		enemyBehavScr.Anim.SetBool ("Walk", false);
		StartCoroutine (EventTriggerWait ());
	}

	/// <summary>
	/// Health and attack rate reach only a BossEnemyScript, if one exists; fireball enemies use
	/// just the damage value.
	/// </summary>
	public void AssignEnemyProperties(float damagetoHand,float health,float attackrate,float movementSpeed){
		if (!isFireBallEnemy) {
			enemyBehavScr.justSpawned = true;
			enemyBehavScr.DamageToHand = damagetoHand;
			enemyBehavScr.MovementForce = movementSpeed;
			if (Bossenemybehav != null) {
				Bossenemybehav.BossLife = health;
				Bossenemybehav.AttackRate = attackrate;
			}
		
		} else {
			GetComponent<FireBallEnemy_Scr> ().DamagePower = damagetoHand;
			GetComponent<FireBallEnemy_Scr> ().justSpawned = true;
		}
	}

	public void checkNextEnemyCall(){
		if (callNextEnemy && !nextEnemyCalled) {
			EnemyAssetManager.Instance.CallNextEnemy_Directly ();
			// Clearing the flag keeps the later OnDisable from requesting a second enemy.
			callNextEnemy = false;
		}
	}

	public void checkforBoss(){
		// Bosses request the next enemy without checking callNextEnemy.
		if (IsBoss) {
			EnemyAssetManager.Instance.CallNextEnemy_Directly ();
		}
	}
}
