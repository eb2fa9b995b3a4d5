/*
 * Runs an endless mode in which timed coroutines spawn basic enemies, fireball enemies and a boss
 * from object pools, while two more coroutines shorten the spawn gaps over time. Enemy kinds and
 * stats come from inspector lists. Each spawn copies one entry's values into fields and hands them
 * to the spawned object's InnerEnemySpawner. Boss progress is saved in PlayerPrefs under
 * TotalBossOrder so a continued run can resume. Enabling the object starts everything; game over
 * deactivates it, which ends its coroutines and calls InGame_EndlessTimer_Check(0) through
 * OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class BasicEnemies
{
    /// <summary>
    /// The position of each value is the index into EnemyPools used to spawn it, so the pools must
    /// be listed in this order. For example, DarkAura is 2 and spawns from EnemyPools[2].
    /// </summary>
    public enum EnemiesChoose
    {
        Grim,
        BigGrim,
        DarkAura,
        Death,
        FireBall,
        Punisher,
        CrystalDrake,
        Silencer,
        Skelly,
        Walker,
        CutThroatBitch,
        Rage,
        DamnedSoul
    };


    [SerializeField]
    public EnemiesChoose EnemyChoice;

    [Header("Enemy Parameters")]
    public float DamageToHand;
    public float AttackRate;
    public float Health;
    public float MovementSpeed;
};

public class Endless_Manager : MonoBehaviour
{

    // 1. Basic Enemies
    [Header("Basic Enemies")]
    public List<BasicEnemies> BasicEnemies;
    [Header("Boss Type1 Enemies")]
    public int TotalBossOrder;
    /// <summary>
    /// Bosses here are taken in list order first, then at random once all of them have appeared.
    /// </summary>
    public List<BasicEnemies> Boss_1_Enemies;
    [Header("Boss Type2 Enemies")]
    public List<BasicEnemies> Boss_2_Enemies;

    // 2. Basic Enemy Spawn Parameters
    [Space]
    [Header("Basic Enemy Properties")]
    [Range(0, 10)]
    public float BasicEnemy_TimeGap;
    /// <summary>
    /// The starting gaps are captured in Awake so that a fresh run can undo the shortening done
    /// during an earlier one.
    /// </summary>
    private float initBasicEnemy_TimeGap;
    public float basictimeGap_DecInterval;
    public float basictimeGap_DecFact;
    public float basic_MinTimeGap;
    private int basicRand;

    // 3. FireBall Enemy Spawn Parameters
    [Space]
    [Header("FireBall Enemy Properties")]
    [Range(0, 10)]
    public float Fireball_Enemy_TimeGap;
    private float initFireball_TimeGap;
    public float Fireball_basictimeGap_DecInterval;
    public float Fireball_basictimeGap_DecFact;
    public float Fireball_basic_MinTimeGap;

    // 4. Boss_1 Enemy Spawn Properties
    [Space]
    [Header("Boss Enemy Properties")]
    [Range(0, 5)]
    public float BossEnemy_TimeGap;
    public int boss_inrementFactor;
    public int bossRand;

    // Choosing the Enemy Pool
    [Space]
    [Header("EnemyPools")]
    public List<PoolManager> EnemyPools;

    // Choosing Enemy Spawn Point
    [Space]
    [Header("EnemySpawnPoints")]
    public GameObject basicEnemy_SpawnPt;
    public GameObject bossEnemy_SpawnPt;

    [Space]
    public bool isContinuing;

    /// <summary>
    /// These fields are shared by basic and boss spawns. Each fetch is followed by its assignment
    /// in the same frame with no yield between them, so one spawn cannot overwrite another's values
    /// mid-use.
    /// </summary>
    private int EnemyID;
    private float damageToHand;
    private float attackRate;
    private float health;
    private float movementSpeed;

    private int FireBall_EnemyID;
    private float FireBall_damageToHand;
    private float FireBall_attackRate;
    private float FireBall_health;
    private float FireBall_movementSpeed;

    private int tempEnNo;
    private GameObject Temp;
    private GameObject Temp_2;

    private Coroutine tempBossTimer_Ienum;

    public static Endless_Manager Instance;

    void Awake()
    {
        Instance = this;
        // Clears saved boss progress whenever this component awakes. A later continue then reads
        // the value saved during this session.
        PlayerPrefs.SetInt("TotalBossOrder", 0);

        isContinuing = false;

        initBasicEnemy_TimeGap = BasicEnemy_TimeGap;
        initFireball_TimeGap = Fireball_Enemy_TimeGap;
    }

    void Start()
    {
        FetchFireBall_EnemyProperties();
    }

    void OnEnable()
    {
        // Awake runs before the first OnEnable and sets isContinuing to false, so the first enable
        // always takes the fresh-run branch.
        if (isContinuing)
        {
            if (PlayerPrefs.GetInt("TotalBossOrder") > 0)
            {
                // Steps back one so the boss last reached is fought again. If 3 bosses had
                // started, TotalBossOrder becomes 2 and the next boss spawn uses entry 2.
                TotalBossOrder = PlayerPrefs.GetInt("TotalBossOrder") - 1;
            }
            else
            {
                TotalBossOrder = PlayerPrefs.GetInt("TotalBossOrder");
            }
            isContinuing = false;
        }
        else
        {
            TotalBossOrder = 0;
            BasicEnemy_TimeGap = initBasicEnemy_TimeGap;
            Fireball_Enemy_TimeGap = initFireball_TimeGap;

        }

        // Every enable starts a new set of timers, and they end when game over deactivates this
        // object.
        startEndless_Mode();
    }

    private void OnDisable()
    {
        HandBehaviour.Instance.InGame_EndlessTimer_Check(0);
    }

    /// <summary>
    ///  Start Endless
    /// </summary>
    public void startEndless_Mode()
    {
        HandBehaviour.Instance.InGame_EndlessTimer_Check(1);
        HandBehaviour.Instance.startTimer = true;

        StartCoroutine(basicEnemy_Timer());
        StartCoroutine(FireballEnemy_Timer());
        // Only the boss coroutine handle is kept, so StopBoss_Timer can cancel it.
        tempBossTimer_Ienum = StartCoroutine(bossEnemy_Timer());
        StartCoroutine(Update_BasicEnemySpawnParam());
        StartCoroutine(Update_FireBallEnemySpawnParam());
    }

    private void FetchBasicEnemyProperties()
    {


        // Random.Range with ints excludes its upper bound, so this picks from indices 0 to
        // Count-2.
        basicRand = choose_Random(BasicEnemies.Count - 1);
        EnemyID = (int)BasicEnemies[basicRand].EnemyChoice;
        // Each value is cut to a whole number before use. Health is then divided by 10, so a
        // Health of 25.9 becomes 25 and then 2.5.
        damageToHand = (int)BasicEnemies[basicRand].DamageToHand;
        attackRate = (int)BasicEnemies[basicRand].AttackRate;
        health = (int)BasicEnemies[basicRand].Health/10f;
        movementSpeed = (int)BasicEnemies[basicRand].MovementSpeed;
    }

    private void FetchFireBall_EnemyProperties()
    {


        // This always reads entry 2 of BasicEnemies, so that list needs at least three entries
        // before Start runs.
        FireBall_EnemyID = (int)BasicEnemies[2].EnemyChoice;
        FireBall_damageToHand = (int)BasicEnemies[2].DamageToHand;
        FireBall_attackRate = (int)BasicEnemies[2].AttackRate;
        FireBall_health = (int)BasicEnemies[2].Health/10f;
        FireBall_movementSpeed = (int)BasicEnemies[2].MovementSpeed;
    }

    private void FetchBoss_1_EnemyProperties()
    {
        // Once every boss in the list has appeared, later bosses are chosen at random from the
        // whole list. Until then they come in order, and the count is saved after each one.
        if (TotalBossOrder >= Boss_1_Enemies.Count)
        {
            bossRand = choose_Random(Boss_1_Enemies.Count);
        }
        else
        {
            bossRand = TotalBossOrder;
            TotalBossOrder++;
            PlayerPrefs.SetInt("TotalBossOrder", TotalBossOrder);
        }
        EnemyID = (int)Boss_1_Enemies[bossRand].EnemyChoice;
        damageToHand = (int)Boss_1_Enemies[bossRand].DamageToHand;
        attackRate = (int)Boss_1_Enemies[bossRand].AttackRate;
        health = (int)Boss_1_Enemies[bossRand].Health;
        movementSpeed = (int)Boss_1_Enemies[bossRand].MovementSpeed;
    }

    private void FetchBoss_2_EnemyProperties()
    {
        bossRand = choose_Random(Boss_2_Enemies.Count);
        EnemyID = (int)Boss_2_Enemies[bossRand].EnemyChoice;
        damageToHand = (int)Boss_2_Enemies[bossRand].DamageToHand;
        attackRate = (int)Boss_2_Enemies[bossRand].AttackRate;
        health = (int)Boss_2_Enemies[bossRand].Health;
        movementSpeed = (int)Boss_2_Enemies[bossRand].MovementSpeed;
    }

    /// <summary>
    /// Returns an integer from 0 up to but not including max.
    /// </summary>
    public int choose_Random(int max)
    {
        return Random.Range(0, max);
    }

    /// <summary>
    /// BasicEnemy_Timer
    /// </summary>
    private IEnumerator basicEnemy_Timer()
    {
        FetchBasicEnemyProperties();
        // The EnemyID set by the fetch selects the pool, so it must be below EnemyPools.Count.
        Temp = EnemyPools[EnemyID].GetAPrefab();
        AssignTheEnemyProperties(Temp.GetComponent<InnerEnemySpawner>());

        if (Temp != null)
        {
            Temp.transform.position = basicEnemy_SpawnPt.transform.position;
            Temp.SetActive(true);
            tempEnNo++;
        }
        // Each cycle waits the current gap, so shortening done by Update_BasicEnemySpawnParam
        // takes effect on the next wait.
        yield return new WaitForSeconds(BasicEnemy_TimeGap);

        if (!Events._Inst.GameOverB)
        {
            StartCoroutine(basicEnemy_Timer());
        }
        else
        {
            // On game over, stopAllCoroutines deactivates this object, which ends every coroutine
            // it runs.
            stopAllCoroutines();
        }


    }

    private IEnumerator FireballEnemy_Timer()
    {
     
        // Unlike the basic timer, this one waits before spawning, so the first fireball enemy
        // appears one gap after start. Start has filled the fireball fields by then.
        yield return new WaitForSeconds(Fireball_Enemy_TimeGap);
        Temp = EnemyPools[FireBall_EnemyID].GetAPrefab();
        AssignTheFireball_EnemyProperties(Temp.GetComponent<InnerEnemySpawner>());
        
        if (Temp != null)
        {
            Temp.transform.position = basicEnemy_SpawnPt.transform.position;
            Temp.SetActive(true);
            tempEnNo++;
        }
        if (!Events._Inst.GameOverB)
        {
            StartCoroutine(FireballEnemy_Timer());
        }
        else
        {
            stopAllCoroutines();
        }
    }

    /// <summary>
    /// BossEnemy_Timer
    /// </summary>
    private IEnumerator bossEnemy_Timer()
    {
        // BossEnemy_TimeGap is in minutes, so a value of 2 gives a 120-second wait.
        yield return new WaitForSeconds(BossEnemy_TimeGap * 60);
        // Spawns one boss and then ends. StartBoss_Timer must be called to schedule the next one.
        FetchBoss_1_EnemyProperties();
        Temp_2 = EnemyPools[EnemyID].GetAPrefab();
        AssignTheEnemyProperties(Temp_2.GetComponent<InnerEnemySpawner>());

        if (Temp_2 != null)
        {
            Temp_2.transform.position = bossEnemy_SpawnPt.transform.position;
            Temp_2.SetActive(true);
        }


    }

    /// <summary>
    /// Assigning the required Enemy Properties
    /// </summary>
    /// <param name="innerenemyspwn"></param>
    private void AssignTheEnemyProperties(InnerEnemySpawner innerenemyspwn)
    {
        innerenemyspwn.AssignEnemyProperties(damageToHand, health, attackRate, movementSpeed);

    }
    private void AssignTheFireball_EnemyProperties(InnerEnemySpawner innerenemyspwn)
    {
        innerenemyspwn.AssignEnemyProperties(FireBall_damageToHand, FireBall_health, FireBall_attackRate, FireBall_movementSpeed);
        

    }

    private IEnumerator Update_BasicEnemySpawnParam()
    {
        // Every interval the gap shrinks by basictimeGap_DecFact while it stays above
        // basic_MinTimeGap. With values 3, 0.5 and 1 it goes 3, 2.5, 2, 1.5, 1 and then stops. The
        // last step can end below the minimum: 1.2 minus 0.5 gives 0.7.
        yield return new WaitForSeconds(basictimeGap_DecInterval);
        if (BasicEnemy_TimeGap > basic_MinTimeGap)
        {
            BasicEnemy_TimeGap -= basictimeGap_DecFact;
            if (BasicEnemy_TimeGap > basic_MinTimeGap)
            {
                if (!Events._Inst.GameOverB)
                {
                    StartCoroutine(Update_BasicEnemySpawnParam());
                }
                else
                {
                    StopCoroutine(Update_BasicEnemySpawnParam());
                }
            }
            else
            {
                StopCoroutine(Update_BasicEnemySpawnParam());
            }
        }
    }

    private IEnumerator Update_FireBallEnemySpawnParam()
    {
        // Applies the same shrinking to Fireball_Enemy_TimeGap, using its own interval, step and
        // minimum.
        yield return new WaitForSeconds(Fireball_basictimeGap_DecInterval);
        if (Fireball_Enemy_TimeGap > Fireball_basic_MinTimeGap)
        {
            Fireball_Enemy_TimeGap -= Fireball_basictimeGap_DecFact;
            if (Fireball_Enemy_TimeGap > Fireball_basic_MinTimeGap)
            {
                if (!Events._Inst.GameOverB)
                {
                    StartCoroutine(Update_FireBallEnemySpawnParam());
                }
                else
                {
                    StopCoroutine(Update_FireBallEnemySpawnParam());
                }
            }
            else
            {
                StopCoroutine(Update_FireBallEnemySpawnParam());
            }
        }
    }

    /// <summary>
    /// Stop The Endless Mode
    /// </summary>
    public void stopAllCoroutines()
    {
        StopCoroutine(Update_BasicEnemySpawnParam());
        StopCoroutine(tempBossTimer_Ienum);
        StopCoroutine(basicEnemy_Timer());
        gameObject.SetActive(false);
    }

    public void StopBoss_Timer()
    {
        StopCoroutine(tempBossTimer_Ienum);
    }

    public void StartBoss_Timer()
    {
        // Replaces the stored handle so that StopBoss_Timer stops the newest boss timer.
        tempBossTimer_Ienum = StartCoroutine(bossEnemy_Timer());
    }
}
