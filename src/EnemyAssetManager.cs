/*
 * Spawns a story sequence of enemies from object pools, walking through D[d].Stroyline_Difficulty
 * one entry at a time, where d is the difficulty index and EnemyNumber the entry index. Each
 * entry's values are copied into private fields, then either one enemy or a timed group is spawned
 * and given those values through InnerEnemySpawner. Advancing comes from StartNextEnemy_Timer or
 * CallNextEnemy_Directly. After the last entry the difficulty rises after a short wait, unless a
 * boss is active, in which case BossDeathDiffChange does it. Progress is shown in two debug texts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyAssetManager : MonoBehaviour
{
    //Difficulty changes for each scene
    public List<Database> D;

    public GameObject SpawnPosition;

    public int EnemyNumber;

    public int d;
    /// <summary>
    /// Counts the enemies spawned so far by the current group coroutine.
    /// </summary>
    private int tempEnemyNumber;

    //Enemy Parameters
    private float enemyCount;
    private float damageToHand;
    private float attackRate;
    private float health;
    private float multEnTimeGap;
    private float screenTimeGap;
    private float eventTriggerTimeGap;
    private float nextEnemyTimer;
    private float movementSpeed;
    private GameObject TempMainEnemy;
    private int EnemyID;
    private InnerEnemySpawner mainInnerEnemy_Spawner;

    //Enymy Manager Singleton
    public static EnemyAssetManager Instance;

    public List<PoolManager> EnemyPools; //Choosing the Enemy Pool

    private bool hasInnerEnemies;

    private bool isBoss;
    public bool isBossActive;

    //Coroutines
    private Coroutine lastRoutine;
    private Coroutine DiffChange_Routine;
    private Coroutine MultiEnTime_Routine;

    private int selectedDifficulty;

    void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        
        // Each enable restarts from the first entry of the saved difficulty.
        d = PlayerPrefs.GetInt("selectedDifficulty");
        EnemyNumber = tempEnemyNumber = 0;
        FetchEnemiesFromD();
        Update_DebugEnemyAndDiff(EnemyNumber, d + 1);
    }

    // Use this for initialization
    void Start()
    {
  
    }

    // Update is called once per frame
    void Update()
    {
        // Debug key that refetches and respawns the current entry.
        if (Input.GetKeyDown(KeyCode.G))
        {
            FetchEnemiesFromD();
        }
    }

    /// <summary>
    ///Called From Events - Death Function
    /// </summary>
    public void FetchEnemiesFromD()
    {
        if (!Events._Inst.GameOverB) {
            FetchMainEnemyProperties();
            SpawnTheEnemy();
        }
    }


    /// <summary>
    /// Called from Inner_Enemy_Spawner - when we kill the inner Enemies
    /// We get time to check the Next inner Enemies of the same group and all
    /// </summary>
    public void FetchInnerEnemiesFromD(int e, int ie)
    {
        FetchInnerEnemyProperties(e, ie);
        SpawnTheEnemy();
    }

    private void FetchMainEnemyProperties()
    {

        EnemyID = (int)D[d].Stroyline_Difficulty[EnemyNumber].EnemyChoice;
        TempMainEnemy = D[d].Stroyline_Difficulty[EnemyNumber].Enemy;
        enemyCount = D[d].Stroyline_Difficulty[EnemyNumber].EnemyNumber;
        damageToHand = D[d].Stroyline_Difficulty[EnemyNumber].DamageToHand;
        attackRate = D[d].Stroyline_Difficulty[EnemyNumber].AttackRate;
        // Health is divided by 10 here, so an entry Health of 30 is passed on as 3.
        health = D[d].Stroyline_Difficulty[EnemyNumber].Health/10f;
        movementSpeed = D[d].Stroyline_Difficulty[EnemyNumber].MovementSpeed;
        multEnTimeGap = D[d].Stroyline_Difficulty[EnemyNumber].multEnTimeGap;
        eventTriggerTimeGap = D[d].Stroyline_Difficulty[EnemyNumber].eventTriggerTimeGap;
        screenTimeGap = D[d].Stroyline_Difficulty[EnemyNumber].screenTimeGap;
        nextEnemyTimer = D[d].Stroyline_Difficulty[EnemyNumber].nextEnemyTimer;
        isBoss = D[d].Stroyline_Difficulty[EnemyNumber].IsBoss;

    }

    private void FetchInnerEnemyProperties(int e = 0, int ie = 0)
    {
    }

    private void AnalyzeEnemy()
    {

    }

    private void SpawnTheEnemy()
    {
        // A single enemy is spawned at once and flagged with callNextEnemy. Any other count goes
        // through the group coroutine.
        if (enemyCount == 1)
        {

            GameObject TempInnerEnemy = EnemyPools[EnemyID].GetAPrefab();
            TempInnerEnemy.transform.position = SpawnPosition.transform.position;
            if (TempInnerEnemy != null)
            {
                InnerEnemySpawner tempInnerEnemySpwn = TempInnerEnemy.GetComponent<InnerEnemySpawner>();

                mainInnerEnemy_Spawner = tempInnerEnemySpwn;
                AssignTheEnemyProperties(tempInnerEnemySpwn);

                tempInnerEnemySpwn.callNextEnemy = true;

                TempInnerEnemy.SetActive(true);
            }

        }
        else
        {
            // A group still being spawned is cancelled and its count reset, so the new group
            // starts from its first enemy.
            if (MultiEnTime_Routine != null)
            {
                StopCoroutine(MultiEnTime_Routine);
                tempEnemyNumber = 0;
            }
            MultiEnTime_Routine = StartCoroutine(multiEnemyTimeGap());
        }

    }

    /// <summary>
    /// Assigning the required Enemy Properties
    /// </summary>
    /// <param name="innerenemyspwn"></param>
    private void AssignTheEnemyProperties(InnerEnemySpawner innerenemyspwn)
    {
        innerenemyspwn.ScreenTimeGap = screenTimeGap;
        innerenemyspwn.EventTriggerTimeGap = eventTriggerTimeGap;
        innerenemyspwn.IsBoss = isBoss;
        // isBossActive is cleared only in BossDeathDifficulty_Change, so it blocks the normal
        // difficulty step until the boss death call arrives.
        if (isBoss)
        {
            isBossActive = true;
        }
        innerenemyspwn.AssignEnemyProperties(damageToHand, health, attackRate, movementSpeed);

    }

    private IEnumerator multiEnemyTimeGap()
    {

        // Spawns enemyCount enemies multEnTimeGap seconds apart; with 3 it spawns at 0, at one gap
        // and at twice the gap. The first spawned becomes mainInnerEnemy_Spawner, and only the
        // last gets callNextEnemy. A count of 0 spawns nothing.
        while (tempEnemyNumber < enemyCount)
        {

            GameObject TempInnerEnemy = EnemyPools[EnemyID].GetAPrefab();
            TempInnerEnemy.transform.position = SpawnPosition.transform.position;
            if (TempInnerEnemy != null)
            {
                InnerEnemySpawner tempInnerEnemySpwn = TempInnerEnemy.GetComponent<InnerEnemySpawner>();
                AssignTheEnemyProperties(tempInnerEnemySpwn);
                
                tempEnemyNumber += 1;

                if (tempEnemyNumber == 1)
                {
                    mainInnerEnemy_Spawner = tempInnerEnemySpwn;
                }

                if (tempEnemyNumber == enemyCount)
                {
                    tempInnerEnemySpwn.callNextEnemy = true;
                }
                TempInnerEnemy.SetActive(true);

                if (tempEnemyNumber == enemyCount)
                {
                    // The counter is reset before leaving so the next group starts at 0.
                    tempEnemyNumber = 0;
                    break;
                }
                TempInnerEnemy.SetActive(true);
                yield return new WaitForSeconds(multEnTimeGap);
            }
            else
            {
                tempEnemyNumber++;
                if (tempEnemyNumber == enemyCount)
                {
                    tempEnemyNumber = 0;
                    break;
                }
            }       

        }

    }

    /// <summary>
    /// enemy number is just an inc number if the enemy dies
    ///So, just fetch the enemy directly from enemy number
    /// </summary>
    private bool checkForDInc()
    {

        // Returns true when EnemyNumber is the last index of the current tier, meaning there is no
        // further entry to advance to.
        if (D[d].Stroyline_Difficulty.Count - 1 == EnemyNumber)
        {
            return true;
        }
        return false;


    }

    public void ResetSpawnParameters()
    {
    }

    public void StartNextEnemy_Timer()
    {
        // Only the latest handle is kept. CallNextEnemy_Directly uses it to cancel a pending timer
        // so the next entry is not spawned twice.
        lastRoutine = StartCoroutine(nextEnemytimer());
    }

    private IEnumerator nextEnemytimer()
    {
        // Waits the nextEnemyTimer of the most recently fetched entry.
        yield return new WaitForSeconds(nextEnemyTimer);
        SpawnNextMainEnemy();

        if (lastRoutine != null)
        {
            StopCoroutine(lastRoutine);
        }
    }

    public void CallNextEnemy_Directly()
    {
        if (Instance != null)
        {
            if (lastRoutine != null)
            {
                StopCoroutine(lastRoutine);
            }
            SpawnNextMainEnemy();
        }

    }

    public void SpawnNextMainEnemy()
    {
        if (!checkForDInc())
        {

            // Marks the current group's main spawner as having triggered the next entry.
            if (!mainInnerEnemy_Spawner.nextEnemyCalled)
            {
                mainInnerEnemy_Spawner.nextEnemyCalled = true;
            }

            EnemyNumber += 1;
            Update_DebugEnemyAndDiff(EnemyNumber, d + 1);

            FetchEnemiesFromD();
            
        }else if(!isBossActive)
        {
            // At the last entry with no boss active, the difficulty step runs after 2 seconds.
            // With a boss active, nothing happens here.
            DiffChange_Routine = StartCoroutine(waitForDifficulty_Change());
        }


    }

    private IEnumerator waitForDifficulty_Change()
    {
        yield return new WaitForSeconds(2f);
        //difficulty ++, the last tier goes on at its start
        d = Mathf.Clamp(d + 1, 0, D.Count - 1);
        // UnlockedEnemies only grows: it is raised to d + 1 when lower, so replaying an easier
        // tier keeps the higher value.
        if (PlayerPrefs.GetInt("UnlockedEnemies") < d + 1)
        {
            PlayerPrefs.SetInt("UnlockedEnemies",d+1);
        }
        // With 3 tiers and d at 2, the clamp keeps d at 2, so the final tier restarts from its
        // first entry.
        EnemyNumber = 0;
        Update_DebugEnemyAndDiff(EnemyNumber, d + 1);
        FetchEnemiesFromD();
        StopCoroutine(DiffChange_Routine);
    }

    public void BossDeathDiffChange()
    {
        StartCoroutine(BossDeathDifficulty_Change());
    }

    private IEnumerator BossDeathDifficulty_Change()
    {
        // Waits 5 seconds after the boss death before clearing isBossActive and moving to the next
        // tier.
        yield return new WaitForSeconds(5f);
        isBossActive = false;
        //difficulty ++, the last tier goes on at its start
        d = Mathf.Clamp(d + 1, 0, D.Count - 1);
        if (PlayerPrefs.GetInt("UnlockedEnemies") < d + 1)
        {
            PlayerPrefs.SetInt("UnlockedEnemies", d + 1);
        }
        EnemyNumber = 0;
        Update_DebugEnemyAndDiff(EnemyNumber, d + 1);
        FetchEnemiesFromD();
        // Cancels a difficulty step that waitForDifficulty_Change may have started, so the tier is
        // not advanced twice.
        if (DiffChange_Routine != null)
        {
            StopCoroutine(DiffChange_Routine);
        }
    }

    /// <summary>
    /// Continue/Restart
    /// </summary>
    public void ContinueRestart_Wait()
    {
        StartCoroutine(ContinueRestart());
    }

    private IEnumerator ContinueRestart()
    {
        // Waits 1 second and leaves EnemyNumber and d unchanged, so the same entry is spawned
        // again.
        yield return new WaitForSeconds(1f);
        FetchEnemiesFromD();
    }

    public void Update_DebugEnemyAndDiff(int enNo, int diff)
    {
        // Difficulty is shown 1-based because callers pass d + 1. Only EnemyNumber_Text is checked
        // for null.
        if (Events._Inst.EnemyNumber_Text != null)
        {
            Events._Inst.EnemyNumber_Text.text = "enemy_no=" + enNo;
            Events._Inst.Difficulty_Text.text = "difficulty=" + diff;
        }
    }
}
