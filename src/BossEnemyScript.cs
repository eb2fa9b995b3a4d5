/*
 * Drives a boss enemy alongside its Enemy_Behaviour component. Each frame it reads global flags
 * from Events._Inst to set walk and attack animator bools and to fire one punch-back, one
 * levitation start and one levitation stop, each guarded by its own latch. The damage methods
 * subtract hand or punch damage from BossLife and keep the floating health text in step, hiding it
 * once life drops to zero or below. Entering a boss entrance trigger halts the boss for a
 * two-second intro. Calculate_AttackRate turns Attack off and turns it back on after AttackRate
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossEnemyScript : MonoBehaviour
{
    /// <summary>
    /// Seconds waitForAttackRate waits before setting Attack again; with 5 there is one attack
    /// cycle every five seconds.
    /// </summary>
    public float AttackRate = 5.0f;
    /// <summary>
    /// Remaining health; both damage methods lower it and return the new value, so the caller
    /// decides on death by comparing it with zero.
    /// </summary>
    public float BossLife;
    public int FireballType = 1;
    public int WispGenCount;
    /// <summary>
    /// Sibling Enemy_Behaviour fetched in Start; it supplies the animator, rigidbody, character
    /// type and movement flags this script drives.
    /// </summary>
    Enemy_Behaviour EnemyClass;
    public float DistanceFromHand;
    public float DamageFromHand;
    public float PunchDamage_Percent;
    public GameObject FirBall_Pos;
    bool RemovedEnemies;

    [HideInInspector]
    public GameObject tempHand;

    bool isSilencer;

    /// <summary>
    /// True while a waitForAttackRate delay is pending, so repeated Calculate_AttackRate calls
    /// start only one delay.
    /// </summary>
    bool attackRateStarted;

    /// <summary>
    /// Turns a punch-back flag that stays true into a single ThePunchThrow call; OnEnable clears
    /// it.
    /// </summary>
    [HideInInspector]
    public bool punchOnce;

    /// <summary>
    /// Levitation latches; this class never clears them.
    /// </summary>
    [HideInInspector]
    public bool startlevitateOnce;
    [HideInInspector]
    public bool stopLevitateOnce;

    public float silencerCooldown_Time;

    public bool isInGameTutorial;

    public bool isBoss;

    public bool BossIntro_Over;

    /// <summary>
    /// Only used when isBoss is set, and the damage methods then expect it to be assigned.
    /// </summary>
    public TextMesh bossHealthText;
    void Start()
    {
       
       // Copies the global tutorial flag before any tutorial hook reads isInGameTutorial.
       CheckForTutorial_Cond();

        tempHand = GameObject.FindGameObjectWithTag("Player");
        EnemyClass = this.gameObject.GetComponent<Enemy_Behaviour>();
    }

    void OnEnable()
    {
        RemovedEnemies = false;
        punchOnce = false;
        // Hand damage is cached at enable time, so a later change to the manager's value is not
        // seen until the next enable; without a manager the inspector value stays.
        if (HandPropertiesManager.Instance != null)
        {
            DamageFromHand = HandPropertiesManager.Instance.currentHandDamage;
        }

        // Bosses raise the scene alert and show their starting life as text, for example 300.
        if (isBoss)
        {
            HandSceneEntry.Instance.EnableAlert();
            if (bossHealthText != null)
            {
                bossHealthText.gameObject.SetActive(true);
                bossHealthText.text = string.Empty + BossLife;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!Events._Inst.GameOverB)
        {
            // Walk and attack bools are forced only while not levitating and not halted, for
            // example during the intro.
            if (!EnemyClass.LevitationScr.startLevitation)
            {
                if (EnemyClass.CharType == Enemy_Behaviour.CharacterType.BossRanged && !EnemyClass.stopMoving)
                {
                    EnemyClass.Anim.SetBool("Walk", true);
                    EnemyClass.Anim.SetBool("Attack", false);
                }
                if (EnemyClass.CharType == Enemy_Behaviour.CharacterType.BossMeele && !EnemyClass.stopMoving)
                {
                    EnemyClass.Anim.SetBool("Walk", true);
                    EnemyClass.Anim.SetBool("Attack", false);
                }

                if (Events._Inst.startEnemyPunchBack && !punchOnce)
                {
                    punchOnce = true;
                    EnemyClass.ThePunchThrow();
                }
                if (Events._Inst.startEnemyLevitate && !startlevitateOnce)
                {
                    startlevitateOnce = true;
                    EnemyClass.startLevitation();
                }
            }
            // Stops levitation once the global run is still marked as going on but its start flag
            // has been cleared.
            if (Events._Inst.levitateGoingOn && !Events._Inst.startEnemyLevitate && !stopLevitateOnce)
            {
                stopLevitateOnce = true;
                EnemyClass.stopLevitation();
            }
            // Swaps a GameOver bool for Continue so the animator leaves its game-over pose while
            // play goes on.
            if (EnemyClass.Anim.GetBool("GameOver"))
            {
                EnemyClass.Anim.SetBool("Continue", true);
                EnemyClass.Anim.SetBool("GameOver", false);
            }
         }
        else
        {
            if (!EnemyClass.dead)
            {
                // After game over, a living boss that has finished its intro keeps walking with
                // attack and hit cleared.
                if (BossIntro_Over)
                {
                    EnemyClass.stopMoving = false;
                    EnemyClass.Anim.SetBool("Walk", true);
                    EnemyClass.Anim.SetBool("Attack", false);
                    EnemyClass.Anim.SetBool("Hit", false);
                }
            }
        }
    }

    void MakeAttack()
    {
    }

    public void HitByFireBall()
    {
        // Velocity is zeroed first so ThrowAway starts from rest; FireBall calls this when its
        // type matches this enemy's tag.
        EnemyClass.rig_body.velocity = Vector2.zero;
        EnemyClass.ThrowAway();
    }

   public void LaunchProjectile2(float LaunchForce)
    {
    }

   public void LaunchProjectile()
   {
        EnemyPool.instance.GetFireBall(FirBall_Pos.transform,FireballType);
    }
    void AttackHand(float Damage)
    {

    }


    public float RecieveDamage()
    {
        // Example: BossLife 100 and DamageFromHand 25 gives 75, shown as text; a hit that reaches
        // 0 or less hides the text instead.
        BossLife = BossLife - DamageFromHand;
        if (isBoss)
        {
            if(BossLife > 0)
            {
                bossHealthText.text = string.Empty + BossLife;
            }
            else
            {
                bossHealthText.gameObject.SetActive(false);
            }
        }
        return BossLife;
    }

    public float RecievePunchDamage()
    {
        // Unlike RecieveDamage, the punch damage is read live from the manager rather than from a
        // cached field.
        BossLife = BossLife - HandPropertiesManager.Instance.currentPunchDamage;
        if (isBoss)
        {
            if (BossLife > 0)
            {
                bossHealthText.text = string.Empty + BossLife;
            }
            else
            {
                bossHealthText.gameObject.SetActive(false);
            }
        }
        return BossLife;
    }

    private void OnCollisionEnter2D(Collision2D Col)
    {
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Contains matches any tag that includes this text.
        if (col.tag.Contains("BossEntrance_Collider"))
        {
            if (EnemyClass.CharType == Enemy_Behaviour.CharacterType.BossMeele || EnemyClass.CharType == Enemy_Behaviour.CharacterType.BossRanged)
            {
                EnemyClass.stopMoving = true;
                EnemyClass.Anim.SetBool("Walk", false);
                EnemyClass.Anim.SetBool("Call", true);
                // The boss stops and plays Call; BossIntro restores movement and clears Call after
                // two seconds.
                StartCoroutine(BossIntro());
            }          
        }     
    }

    public void SilencerAttack_CoolDown_On()
    {
        if (isSilencer)
        {
            EnemyClass.Anim.SetBool("AttackCoolDown", true);         
        }    
    }


    public void SilencerAttack_CoolDown_Off()
    {
        if (isSilencer)
        {
            EnemyClass.Anim.SetBool("AttackCoolDown", false);         
        }
    }


    IEnumerator waitFor_SilencerCoolDown()
    {
        yield return new WaitForSeconds(silencerCooldown_Time);
        EnemyClass.Anim.SetBool("AttackCoolDown", false);
        EnemyClass.Anim.SetBool("Idle", true);
    }

    IEnumerator BossIntro()
    {    
        yield return new WaitForSeconds(2.0f);
        EnemyClass.stopMoving = false;
        EnemyClass.Anim.SetBool("Call", false);
    }

    public void Calculate_AttackRate()
    {
        // Attack is cleared now and set again after the delay; while attackRateStarted is true
        // further calls do nothing.
        if (!attackRateStarted)
        {
            attackRateStarted = true;
            if (EnemyClass.CharType != Enemy_Behaviour.CharacterType.BossRanged)
            {
                EnemyClass.Anim.SetBool("Attack", false);              
            }
            else
            {
                EnemyClass.Anim.SetBool("Attack", false);
                EnemyClass.Anim.SetBool("Attack2", false);
            }
            StartCoroutine(waitForAttackRate());
        }
        
    }

    IEnumerator waitForAttackRate()
    {
        yield return new WaitForSeconds(AttackRate);
        // The latch is released before Attack is set so the next Calculate_AttackRate call can
        // schedule again.
        attackRateStarted = false;
        if (EnemyClass.CharType != Enemy_Behaviour.CharacterType.BossRanged)
        {
            EnemyClass.Anim.SetBool("Attack", true);           
        }
        else
        {
            EnemyClass.Anim.SetBool("Attack", true);            
        }
        StopCoroutine(waitForAttackRate());
    }

    void CheckForTutorial_Cond()
    {
        if (Events._Inst.isInGameTutorial)
        {
            isInGameTutorial = true;
        }
        else
        {
            isInGameTutorial = false;
        }
    }

    public void StopAttack_Tutorial()
    {
        if (isInGameTutorial)
        {
            // A PlayerPrefs value of 0 means that step is not done; the flick step freezes the
            // animator and shows flick text, and the punch button appears only once the flick step
            // is done.
            if (PlayerPrefs.GetInt("FlickTutorial") == 0)
            {
                EnemyClass.Anim.enabled = false;
                InGameTutorial.Instance.TapTo_FlickText_Events(1);
            }
            else if(PlayerPrefs.GetInt("PunchTutorial") == 0)
            {
                InGameTutorial.Instance.Show_PunchButton();

            }
        }
    }

    public void Resume_Tutorial()
    {
        if (isInGameTutorial)
        {
            // Undoes StopAttack_Tutorial's freeze for the flick step; the punch step has nothing
            // to undo here.
            if (PlayerPrefs.GetInt("FlickTutorial") == 0)
            {
                EnemyClass.Anim.enabled = true;
                InGameTutorial.Instance.TapTo_FlickText_Events(0);
            }
        }
    }

    public void useWisps_Tutorial()
    {
        if (isInGameTutorial)
        {
            // Hides the flick-till-death text and shows the wisps prompt only if that step is
            // still pending.
            InGameTutorial.Instance.FlickTillDeathText_Events(0);
            if (PlayerPrefs.GetInt("UseWispsTutorial") == 0)
            {
                InGameTutorial.Instance.UseWispsText_Events(1);
            }
        }
    }
}
