/*
 * Drives one pooled enemy. On each enable it picks story or endless damage and impulse settings,
 * caches the damage it deals and registers itself, and FixedUpdate then walks it left until
 * stopMoving is set. Hits arrive through ThrowAway or ThePunchThrow, which ask the BossEnemyScript
 * for remaining life. They either knock the enemy back until TurnEnemyBack restores walking, or
 * hand off to ThrowItAway for the death throw, power gain and boss clean-up. Trigger and collision
 * callbacks track contact with the hand, start attacks, run the boss landing effect and return the
 * object to the pool; stopMoving and HitbackStarted are the flags these paths set and check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Enemy_Behaviour : MonoBehaviour {

	[HideInInspector]
    public Rigidbody2D rig_body;
	/// <summary>
	/// Height added to the current position when ForceSuperPower tweens the enemy upward.
	/// </summary>
	public float ElivationDistance;
	/// <summary>
	/// Size of the impulses applied by GiveImpulseForce, GiveNegImpulseForce and
	/// GiveDownImpulseForce.
	/// </summary>
	public float startImpulseForce;
    public Transform forcePosition;

	//normal enemies
	public float MovementForce;
    /// <summary>
    /// Extra leftward speed applied each physics step once a fireball enemy has hit a FireBallJump
    /// collider.
    /// </summary>
    public float firballFinalMovement;
    public float JumpForce;
    public float firballFinalJump_Force;

	public CharacterType CharType;
    /// <summary>
    /// Force along x used for knock-back; ThrowItAway uses half of it along x, or all of it upward
    /// after a punch.
    /// </summary>
    public float damageForce;
	[HideInInspector]
	public bool FatLife;
	public bool isFireBall;
	[HideInInspector]
	public bool startImpulse;
	private bool fireBallEnemy_Jump;
    public float DamageToHand;
    [TooltipAttribute("Health Given to player after Death")]
    public float HealthToHand;

	/// <summary>
	/// True while the player trigger overlaps; DamageHandLife deals damage only when it is set.
	/// </summary>
	public bool IsTouchingHand;
	/// <summary>
	/// Set by PunchThrowAway before ThrowItAway so the death throw goes upward and hides the
	/// shadow; ThrowItAway clears it again.
	/// </summary>
	public bool punchThrow;
	[HideInInspector]
	public Animator Anim;
	[HideInInspector]
	public DistanceCalc LevitationScr;
	private InnerEnemySpawner innerenspawner_Scr;
    private DeathBehaviour deathbehav;
    public SpriteRenderer shadow;
    /// <summary>
    /// When true, each enable adds the object to Events._Inst.SpawnedEnemyList.
    /// </summary>
    public bool justSpawned;
    public GameObject HitParticle_Pos;
    /// <summary>
    /// Damage added per step of HandPropertiesManager.check_Counter beyond one; see
    /// SetOverAll_Damage.
    /// </summary>
    public float DamageInc_Factor;
    [Space]
    [Header("AudioSources")]
    public AudioSource AttackSound;
    public AudioSource DeathSound;
    public bool dead;
    private BossEnemyScript boss_Class;


    [Space]
    public float DamageDiviser = 1f;
    public float Endless_DamageDiviser = 1f;
    public float Story_DamageDiviser = 1f;

    /// <summary>
    /// Per-hit damage to the hand, computed once per enable by SetOverAll_Damage and applied by
    /// DamageHandLife.
    /// </summary>
    private float damageTobeDone;

	public enum CharacterType {
		NormalEnemy,FatEnemy,NotEnemy, BossRanged, BossMeele
    }

    public enum FireBallType {
		Fireball1,Fireball2
	}

    /// <summary>
    /// Caches components; a fireball enemy aims its Launcher at the shared FireBallEnemyTarget, and
    /// DistanceCalc starts disabled until startLevitation enables it.
    /// </summary>
    private void Awake () {
		rig_body = GetComponent <Rigidbody2D> ();
		Anim = gameObject.GetComponent <Animator> ();
		LevitationScr = GetComponent <DistanceCalc> ();

        if (isFireBall) 
			GetComponent <Launcher> ()._bullseye =  Events._Inst.FireBallEnemyTarget.transform;

		if (LevitationScr != null)
			LevitationScr.enabled = false;
		
		startImpulse = false;

        deathbehav = GetComponent<DeathBehaviour>();
        boss_Class = GetComponent<BossEnemyScript>();
    }
    
	private void Start () {
		innerenspawner_Scr = GetComponent <InnerEnemySpawner> ();
	}

    /// <summary>
    /// Things that need to be done when the enemy spawns
    /// </summary>
    private void OnEnable()
    {
        // Bosses replay their landing intro on every enable, because BossIntro_Over gates
        // BossFall_EntryEffect in OnCollisionEnter2D.
        if (boss_Class != null)
        {
            boss_Class.BossIntro_Over = false;            
        }

        // Mode picks both the damage divisor and whether the spawn impulse runs: only story mode
        // sets startImpulse, so GiveImpulseForce below does nothing in endless mode, and an
        // endless boss pauses the boss timer until ThrowItAway restarts it.
        if (ModeChanger.instance.StoryMode)
        {
            startImpulse = true;
            DamageDiviser = Story_DamageDiviser;
        }
        else
        {
            startImpulse = false;
            DamageDiviser = Endless_DamageDiviser;

            if (boss_Class != null && boss_Class.isBoss && Endless_Manager.Instance != null)
                Endless_Manager.Instance.StopBoss_Timer();
        }

        // Fetches the BossEnemyScript again if Awake found none; the hit paths read boss_Class
        // directly, so it must be present on non-fireball enemies.
        if (boss_Class == null) 
        {
            boss_Class = GetComponent<BossEnemyScript>();
        }

        FatLife = true;

        // A real boss stays still until it lands and BossFall_EntryEffect releases it; other
        // objects with the script skip the intro and walk at once. Without a BossEnemyScript,
        // stopMoving keeps its previous value.
        if (boss_Class != null)
        {
            if (boss_Class.isBoss)
            {
                stopMoving = true;
            }
            else
            {
                stopMoving = false;
                boss_Class.BossIntro_Over = true;
            }
        }

        
        fireBallEnemy_Jump = false;

		dead = false;

        // Rotation is frozen only for animated enemies.
        if (Anim != null)
            rig_body.freezeRotation = true;

        if (Events._Inst != null && justSpawned)
            Events._Inst.SpawnedEnemyList.Add(this.gameObject);

        // Order matters: startImpulse was set above, and a boss also gets a downward impulse of
        // the same size.
        GiveImpulseForce ();

        if (boss_Class != null && boss_Class.isBoss)
        {
            GiveDownImpulseForce();
        }

        if (shadow != null)
            shadow.enabled = true;
        TurnOFF_HitBack_Particle();
        // Runs after DamageDiviser is chosen above, since the cached damage depends on it.
        SetOverAll_Damage();
        HitbackStarted = false;
    }

    /// <summary>
    /// Stops walking and tweens the enemy straight up by ElivationDistance over
    /// Events._Inst.ForcePowerTime; nothing here restores movement.
    /// </summary>
    public void ForceSuperPower ()
	{
		stopMoving = true;
		Vector3 _moveTween = transform.position;
		_moveTween.y += ElivationDistance;
		iTween.MoveTo (gameObject, _moveTween, Events._Inst.ForcePowerTime);
	}
	
	/// <summary>
	/// Walks left both by translating and by a leftward impulse scaled by the step time, unless
	/// levitating or stopped; inside FixedUpdate Time.deltaTime gives the fixed step. LevitationScr
	/// must exist, as it is read here directly.
	/// </summary>
	private void FixedUpdate ()
	{
		if (!LevitationScr.startLevitation && !stopMoving)
		{
			transform.Translate (-MovementForce * Time.deltaTime, 0, 0);
            rig_body.AddForce(Vector2.left * Mathf.Abs(MovementForce) * Time.deltaTime, ForceMode2D.Impulse);
		}

		// After a FireBallJump contact the fireball keeps drifting left at firballFinalMovement
		// even though stopMoving is set.
		if (fireBallEnemy_Jump) 
			transform.Translate (-firballFinalMovement * Time.deltaTime, 0, 0);
	}

    /// <summary>
    /// True while a knock-back or death throw is in progress; it keeps OnTriggerExit2D from
    /// restarting movement until HitRecoverWalk clears it.
    /// </summary>
    public bool HitbackStarted;
	/// <summary>
	/// Handles a normal hit by character type. Normal and boss types ask boss_Class.RecieveDamage
	/// for remaining life: at zero or below the enemy is thrown away, otherwise it plays Hit, stops
	/// and is pushed by damageForce until TurnEnemyBack restores walking. A fat enemy gives two
	/// points and goes through Damage; a NotEnemy costs a point and is thrown at once.
	/// </summary>
	public void ThrowAway () {

		switch (CharType) {
		case CharacterType.NormalEnemy:
                    if(boss_Class.RecieveDamage() <= 0)
                    {
                        ThrowItAway();
                    }
                    else
                    {
                        HitbackStarted = true;
                        stopMoving = true;
                        
                        if (Anim != null)
                        {
                            Anim.SetBool("Hit", true);
                            Anim.SetBool("Attack", false);
                            Anim.SetBool("Walk", false);
                        }
                        rig_body.AddForce(new Vector3(damageForce, 0, 0));
                    }
			break;

		case CharacterType.FatEnemy:
                    // Fat enemies score two points on every hit, including the killing one.
                    Events._Inst.YourScore++; Events._Inst.YourScore++;
                    Damage();
			break;

		case CharacterType.NotEnemy:
			Events._Inst.YourScore--;
			ThrowItAway();
			break;
            case CharacterType.BossMeele:
                if (boss_Class.RecieveDamage() <= 0)
                {
                    ThrowItAway();
                }
                else
                {
                    HitbackStarted = true;
                    stopMoving = true;

                    if (Anim != null)
                    {
                        Anim.SetBool("Hit", true);
                        Anim.SetBool("Attack", false);
                        Anim.SetBool("Walk", false);
                    }
                    rig_body.AddForce(new Vector3(damageForce, 0, 0));
                }
                break;
            case CharacterType.BossRanged:
                if (boss_Class.RecieveDamage() <= 0)
                {
                    ThrowItAway();
                }
                else
                {
                    HitbackStarted = true;
                    stopMoving = true;

                    if (Anim != null)
                    {
                        Anim.SetBool("Hit", true);
                        Anim.SetBool("Attack", false);
                        Anim.SetBool("Walk", false);
                    }
                    rig_body.AddForce(new Vector3(damageForce, 0, 0));
                }
                break;
		}

	}

	/// <summary>
	/// Same flow as ThrowAway, but life comes from RecievePunchDamage, and a killing punch sets
	/// punchThrow so the body is launched upward; a dying boss also hides its health text.
	/// </summary>
	public void PunchThrowAway () {

		switch (CharType) {
		case CharacterType.NormalEnemy:
                    if (boss_Class.RecievePunchDamage() <= 0)
                    {
                        punchThrow = true;
                        ThrowItAway();
                    }
                    else
                    {
                        HitbackStarted = true;
                        stopMoving = true;

                        if (Anim != null)
                        {
                            Anim.SetBool("Hit", true);
                            Anim.SetBool("Attack", false);
                            Anim.SetBool("Walk", false);
                        }
                        rig_body.AddForce(new Vector3(damageForce, 0, 0));
                    }
			break;


		case CharacterType.FatEnemy:
                    Events._Inst.YourScore++; Events._Inst.YourScore++;
                    Damage();
			break;

		case CharacterType.NotEnemy:
			Events._Inst.YourScore--;
			ThrowItAway();
			break;
            case CharacterType.BossMeele:
                if (boss_Class.RecievePunchDamage() <= 0)
                {
                    if (boss_Class.isBoss)
                    {
                        boss_Class.bossHealthText.gameObject.SetActive(false);
                    }
                    punchThrow = true;
                    ThrowItAway();
                }
                else
                {
                    HitbackStarted = true;
                    stopMoving = true;

                    if (Anim != null)
                    {
                        Anim.SetBool("Hit", true);
                        Anim.SetBool("Attack", false);
                        Anim.SetBool("Walk", false);
                    }
                    rig_body.AddForce(new Vector3(damageForce, 0, 0));
                }
                break;
            case CharacterType.BossRanged:
                if (boss_Class.RecievePunchDamage() <= 0)
                {
                    if (boss_Class.isBoss)
                    {
                        boss_Class.bossHealthText.gameObject.SetActive(false);
                    }
                    punchThrow = true;
                    ThrowItAway();
                }
                else
                {
                    HitbackStarted = true;
                    stopMoving = true;

                    if (Anim != null)
                    {
                        Anim.SetBool("Hit", true);
                        Anim.SetBool("Attack", false);
                        Anim.SetBool("Walk", false);
                    }
                    rig_body.AddForce(new Vector3(damageForce, 0, 0));
                }
                break;
		}

	}
	
	/// <summary>
	/// Two-stage fat enemy life. Example: a first hit while FatLife is true pushes it and schedules
	/// LetFatDie; a second hit within 0.3 s takes this branch again, with another push and another
	/// coroutine; a hit after FatLife clears calls ThrowItAway.
	/// </summary>
	private void Damage ()
	{
		if (FatLife) {

			stopMoving = true;

			rig_body.AddForce ( new Vector3 (damageForce, 0, 0));

			StartCoroutine (LetFatDie ());
            Debug.Log("DamageTaken");
		} else {
			ThrowItAway ();
		}
	}

	IEnumerator LetFatDie ()
	{
		yield return new WaitForSeconds (0.3f);
		FatLife = false;
	}

	/// <summary>
	/// Yielding WaitForSeconds(0) still defers the rest to a later frame.
	/// </summary>
	IEnumerator TurnBackOn ()
	{

		yield return new WaitForSeconds (0f);
        
		if (Anim != null)
			Anim.SetBool ("Attack", false);

        // For enemies with a DeathBehaviour, dropping to its HealthEvent threshold resets the
        // threshold and flags a state change; Attack2 is cleared too, so Anim must exist on this
        // path.
        if (deathbehav != null)
        {
            if(boss_Class.BossLife <= deathbehav.HealthEvent)
            {
                deathbehav.ResetHealthEvent();
                deathbehav.ChangeState = true;
            }
            Anim.SetBool("Attack2", false);
        }

        // Restores walking and clears punchOnce on boss_Class, which must be present.
        HitRecoverWalk();
        boss_Class.punchOnce = false;      
	}

    /// <summary>
    /// Public entry that ends a knock-back by starting TurnBackOn.
    /// </summary>
    public void TurnEnemyBack()
    {
        StartCoroutine(TurnBackOn());
    }

	private void HitRecoverWalk ()
	{
        if (Anim != null)
        {
            Anim.SetBool("Walk", true);
            Anim.SetBool("Attack", false);
            Anim.SetBool("Hit", false);
        }
		HitbackStarted = false;
		stopMoving = false;
	}

	/// <summary>
	/// Death throw shared by all kill paths. It notifies the spawner, restarts the endless boss
	/// timer for a boss, locks movement, plays Death and applies the throw force. It then grants
	/// power: 25 for ordinary enemies, 50 for fat ones, none for a NotEnemy. A boss death also
	/// shows the skull particle and clears boss state in Events.
	/// </summary>
	private void ThrowItAway ()
	{
        innerenspawner_Scr.checkforBoss();

        if (boss_Class.isBoss && !ModeChanger.instance.StoryMode && Endless_Manager.Instance != null)
            Endless_Manager.Instance.StartBoss_Timer();

		HitbackStarted = true;
		stopMoving = true;

		if(Anim != null)
			Anim.SetBool ("Death", true);

		// Example with damageForce 400: a punch kill pushes by (0, 400), any other kill by (200,
		// 0).
		if (punchThrow) {
            shadow.enabled = false;
            rig_body.AddForce ( new Vector3 (0, damageForce, 0));
			punchThrow = false;
		} else {
			rig_body.AddForce ( new Vector3 (damageForce/2, 0, 0));
		}

        if (CharType != CharacterType.NotEnemy)
        {
            Events._Inst.AddToPower(25f);
            if (CharType == CharacterType.FatEnemy)
                Events._Inst.AddToPower(25f);
        }

        if(innerenspawner_Scr.IsBoss)
        {            
            ParticleSystem_Handler.Instance.Get_BossSkull_Particle(this.gameObject).SetActive(true);
            Events._Inst.Boss_EnemyDeath_Clear();
        }
	}

    /// <summary>
    /// Plays the death animation without any force, power or spawner calls.
    /// </summary>
    private void Direct_Death()
    {
        stopMoving = true;
        if (Anim!=null)
            Anim.SetBool("Death", true);
    }

    /// <summary>
    /// Stops, resolves the punch, then adds an impulse of (20, 30), rightward and upward, at
    /// forcePosition when one is set.
    /// </summary>
    public void ThePunchThrow()
    {
        stopMoving = true;
        PunchThrowAway();

        if(forcePosition != null)
        {
            rig_body.AddForceAtPosition( new Vector2(20, 30), forcePosition.transform.position, ForceMode2D.Impulse);
        }
    }

	public void DestroyEnemy()
	{
		DeactivateEnemyImmediately();
	}

	/// <summary>
	/// Delayed return to the pool, used when a NotEnemy reaches the end point: after
	/// Literals.EnemyDeactivateTime it scores, leaves SpawnedEnemyList and deactivates.
	/// </summary>
	public IEnumerator DeactivateEnemy ()
	{
		yield return new WaitForSeconds(Literals.EnemyDeactivateTime);
	
		Events._Inst.AddScore ();
		Events._Inst.SpawnedEnemyList.Remove (this.gameObject);
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Immediate return to the pool: tells the spawner to queue the next enemy, scores, removes the
	/// object from SpawnedEnemyList and deactivates it.
	/// </summary>
	private void DeactivateEnemyImmediately ()
	{
		innerenspawner_Scr.checkNextEnemyCall ();

		Events._Inst.AddScore ();//adds the enemy score
		Events._Inst.SpawnedEnemyList.Remove (this.gameObject);
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Reaching the ground extension retires the enemy; checkNextEnemyCall runs here and again
	/// inside DeactivateEnemyImmediately.
	/// </summary>
	private void TouchedGroundExtension ()
	{
		innerenspawner_Scr.checkforBoss();
		innerenspawner_Scr.checkNextEnemyCall ();

		DeactivateEnemyImmediately ();
	}

	/// <summary>
	/// Tag checks use Contains, so a GroundExtension tag also matches the Ground checks below.
	/// </summary>
	private void OnCollisionEnter2D (Collision2D Col)
	{
		if (Col.gameObject.tag.Contains("GroundExtension")) {
			TouchedGroundExtension();
		}

		// Fireball enemies hop on every ground contact while moving. The first FireBallJump
		// contact zeroes velocity, stops them and launches the final jump, and fireBallEnemy_Jump
		// keeps it from repeating.
		if (isFireBall) {
			if (Col.gameObject.tag.Contains ("Ground") && !stopMoving) {
				rig_body.AddForce (Vector2.up * JumpForce);
			}



			if (!fireBallEnemy_Jump && Col.gameObject.tag == "FireBallJump") {
				fireBallEnemy_Jump = true;
				rig_body.velocity = Vector2.zero;
				stopMoving = true;
				FireballEnemy_Attack ();
			}
		}
        else if(boss_Class.isBoss && !boss_Class.BossIntro_Over)
        {
            if (Col.gameObject.tag.Contains("Ground") )
            {
                BossFall_EntryEffect();                
            }
        }


		// A NotEnemy that reaches the end point heals the hand and leaves EnemyClassList at once,
		// then returns to the pool after a delay.
		if (Col.gameObject.tag == "EndPoint" && CharType == CharacterType.NotEnemy) {
			print ("A");
			Events._Inst.AddHealthToHand (HealthToHand);
			Events._Inst.EnemyClassList.Remove (this);
            StartCoroutine(DeactivateEnemy());
		}

	}

	private void OnTriggerEnter2D (Collider2D Col)
	{
		// Stops the story-mode spawn impulse at the marker; clearing startImpulse makes this
		// happen only once per enable.
		if (Col.tag == "EnemyImpulseStop" && startImpulse) {
			rig_body.velocity = Vector2.zero;
			startImpulse = false;
		}

		// Touching the hand halts every type except NotEnemy and starts the attack animation for
		// every type except BossRanged; IsTouchingHand lets DamageHandLife deal damage.
		if (Col.gameObject.tag == "Player") {

			if (CharType != CharacterType.NotEnemy)
				stopMoving = true;

			if (Anim != null && CharType != CharacterType.BossRanged) {
				Anim.SetBool ("Attack", true);
				Anim.SetBool ("Walk", false);
			}

			IsTouchingHand = true;
		}
	}

	/// <summary>
	/// Keeps IsTouchingHand set while the overlap lasts.
	/// </summary>
	private void OnTriggerStay2D(Collider2D Col)
	{
		if (Col.gameObject.tag == "Player")
		{
			IsTouchingHand = true;
		}
	}

	/// <summary>
	/// Leaving the hand clears contact and resumes walking, unless a knock-back or death throw has
	/// set HitbackStarted.
	/// </summary>
	private void OnTriggerExit2D (Collider2D Col)
	{
		if (Col.gameObject.tag.Contains ("Player")) {
			IsTouchingHand = false;
			if (!HitbackStarted)
				stopMoving = false;
		}
	}

    /// <summary>
    /// Runs once per enable for a boss: setting BossIntro_Over stops OnCollisionEnter2D from
    /// calling it again, and clearing stopMoving lets the boss start walking.
    /// </summary>
    public void BossFall_EntryEffect()
    {
        Events._Inst.BossEntry_Particle.SetActive(true);
        Events._Inst.BossFight_Text.SetActive(true);
        Events._Inst.VerticalCamShake(); Events._Inst.BossEntry_HandHit(); boss_Class.BossIntro_Over = true;
        stopMoving = false;
    }

    /// <summary>
    /// Deals the cached damageTobeDone to the hand only while IsTouchingHand is set; melee bosses
    /// and normal enemies also play AttackSound when sfxVal is 1. A NotEnemy has no case and deals
    /// nothing.
    /// </summary>
    public void DamageHandLife()
    {
        switch (CharType)
        {
            case CharacterType.BossMeele:
                if (IsTouchingHand && CharType != CharacterType.NotEnemy)
                {
                    Events._Inst.DoDamageToHand(damageTobeDone);
                    if (Sounds_Manager.Instance.sfxVal == 1)
                    {
                        AttackSound.Play();
                    }
                }
                break;

            case CharacterType.FatEnemy:
                if (IsTouchingHand && CharType != CharacterType.NotEnemy)
                {
                    Events._Inst.DoDamageToHand(damageTobeDone);
                }
                break;
            case CharacterType.BossRanged:
                if (IsTouchingHand && CharType != CharacterType.NotEnemy)
                {
                    Events._Inst.DoDamageToHand(damageTobeDone);
                }
                break;
            case CharacterType.NormalEnemy:
                if (IsTouchingHand && CharType != CharacterType.NotEnemy)
                {
                    Events._Inst.DoDamageToHand(damageTobeDone);
                    if (Sounds_Manager.Instance.sfxVal == 1)
                    {
                        AttackSound.Play();
                    }
                }
                break;
        }        
    }

    /// <summary>
    /// Base damage is DamageToHand / DamageDiviser, plus DamageInc_Factor for each check_Counter
    /// step beyond one, so counters 0 and 1 both give the base. Example: DamageToHand 10, divisor
    /// 2, factor 1.5 and counter 3 give 5 + 1.5 * 2 = 8; counter -1 gives 5 - 1.5 = 3.5.
    /// </summary>
    private void SetOverAll_Damage()
    {
        if (HandPropertiesManager.Instance.check_Counter <= 0)
            damageTobeDone = DamageToHand / DamageDiviser + DamageInc_Factor * (HandPropertiesManager.Instance.check_Counter);
        else
            damageTobeDone = DamageToHand / DamageDiviser + DamageInc_Factor * (HandPropertiesManager.Instance.check_Counter-1);        
    }

	/// <summary>
	/// Changes only the stored value; damageTobeDone keeps the old result until the next enable
	/// recomputes it.
	/// </summary>
	public void setDamageToHand(float tempDamage){
		DamageToHand = tempDamage;
	}

	/// <summary>
	/// Takes effect on the next FixedUpdate, since walking reads MovementForce every step.
	/// </summary>
	public void setMovementSpeed(float tempSpeed){
		MovementForce = tempSpeed;
	}

	/// <summary>
	/// Enables DistanceCalc and sets its startLevitation flag, which FixedUpdate checks to stop
	/// walking.
	/// </summary>
	public void startLevitation(){
		LevitationScr.enabled = true;
		Anim.SetBool("Levitate",true);
		Anim.SetBool ("Attack", false);
		Anim.SetBool("Walk",false);
		LevitationScr.startLevitation = true;
	}
	/// <summary>
	/// Clears the flag so FixedUpdate walks again; DistanceCalc stays enabled.
	/// </summary>
	public void stopLevitation(){
		Anim.SetBool("Levitate",false);
		Anim.SetBool("Walk",true);
		LevitationScr.startLevitation = false;
	}

    private IEnumerator waitForGoodEnemy_Exit(){
		yield return new WaitForSeconds (2f);
		stopMoving = true;
		gameObject.SetActive (false);
	}

	public void FireballEnemy_Attack (){
		rig_body.simulated = true;
		rig_body.AddForce (Vector2.up * firballFinalJump_Force);
	}

	/// <summary>
	/// Leftward spawn impulse, applied only while startImpulse is set in story mode.
	/// </summary>
	public void GiveImpulseForce ()
	{
		if (startImpulse)
			rig_body.AddForce (Vector2.left * startImpulseForce, ForceMode2D.Impulse);
	}

	/// <summary>
	/// Downward impulse of the same size, applied without a startImpulse check.
	/// </summary>
	public void GiveDownImpulseForce()
	{
		rig_body.AddForce(Vector2.down * startImpulseForce, ForceMode2D.Impulse);
	}

	/// <summary>
	/// Mirror of GiveImpulseForce, pushing right.
	/// </summary>
	public void GiveNegImpulseForce ()
	{
		if (startImpulse)
			rig_body.AddForce (-Vector2.left * startImpulseForce, ForceMode2D.Impulse);
	}

    public void Generate_HitBack_Particle()
    {
        if (HitParticle_Pos != null)
            HitParticle_Pos.SetActive(true);
    }

    public void TurnOFF_HitBack_Particle()
    {
        if (HitParticle_Pos != null)
            HitParticle_Pos.SetActive(false);
    }

    /// <summary>
    /// Asks the pool for a wisp manager for this object with the boss's WispGenCount, and activates
    /// it when the pool returns one.
    /// </summary>
    public void GenerateWisp()
    {
        GameObject go =  WispMgr_Pool.Instance.GetAWispManager(this.gameObject,boss_Class.WispGenCount);
        if (go!=null)
            go.SetActive(true);
    }

    public void BossEnemyDeath()
    {
        Direct_Death();
    }

    /// <summary>
    /// Plays DeathSound only when it is assigned and sfxVal is 1.
    /// </summary>
    public void PlayDeath_Sound()
    {
        if (DeathSound != null)
        {
            if (Sounds_Manager.Instance.sfxVal == 1)
            {
                DeathSound.Play();
            }
        }
    }

    /// <summary>
    /// Shared movement lock set by hits, player contact, bosses and fireball jumps; FixedUpdate and
    /// the fireball ground hop both read it.
    /// </summary>
    public bool stopMoving;
}
