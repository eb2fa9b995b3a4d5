/*
 * Makes an enemy float up once it is enabled. While its vertical gap to the ground object is under
 * maxDistance, gravity is inverted; beyond that, physics simulation stops. After Events clears
 * startEnemyLevitate, gravity is set to 8 to drop the enemy, the boss's levitate flags are reset,
 * and 0.7 s later gravity returns to 1 and the component disables itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DistanceCalc : MonoBehaviour
{
    public GameObject Ground;
    public float maxDistance;
    Rigidbody2D rigBody;
    public bool startLevitation;
    public bool waitforLevitation;
    float levitateTime;
    Enemy_Behaviour enemyBeh;
    BossEnemyScript Boss_enemyScr;

    void Awake()
    {
        enemyBeh = GetComponent<Enemy_Behaviour>();
        Boss_enemyScr = GetComponent<BossEnemyScript>();
        Ground = GameObject.FindGameObjectWithTag("GroundOBJ");
    }

    void OnEnable()
    {
        levitateTime = Events._Inst.levitationTime;
        startLevitation = true;
    }

    void OnDisable()
    {
        startLevitation = false;
    }

    // Use this for initialization
    void Start ()
    {
        rigBody = GetComponent<Rigidbody2D>();
        waitforLevitation = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(startLevitation)
        {
            // Only the y coordinates are compared. For example, an enemy 2 units above ground with
            // maxDistance 3 keeps rising.
            if (Vector3.Distance(new Vector3(0, gameObject.transform.position.y, 0), new Vector3(0, Ground.transform.position.y, 0)) < maxDistance)
            {
                rigBody.gravityScale = -1;
            }
            else
            {
                rigBody.simulated = false;
            }
        }
        // This check repeats every frame while the component is enabled, so each frame starts a
        // new drop coroutine until the first one disables the component.
        if(!Events._Inst.startEnemyLevitate)
        {
            waitForSomeSec(levitateTime);
        }
    }

    void waitForSomeSec(float wait)
    {
        rigBody.gravityScale = 8;
        rigBody.simulated = true;
        Boss_enemyScr.stopLevitateOnce = false;
        Boss_enemyScr.startlevitateOnce = false;
        StartCoroutine(normalizeGravity(0.7f));
    }

    IEnumerator normalizeGravity(float wait = 0.7f)
    {
        yield return new WaitForSeconds(wait);
            rigBody.gravityScale = 1;
            this.enabled = false;
    }
}
