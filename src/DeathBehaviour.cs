/*
 * Moves a boss enemy back and forth. Setting ChangeState flips state between 0 and 1, which picks
 * either a retreat that translates the enemy every frame or a forward move that is pushed by
 * Enemy_Behaviour's impulse. When the enemy touches the Player, it stops, plays its second attack
 * and is added to the Events enemy list. It is removed from that list when contact ends. The class
 * also keeps a health threshold that falls step by step, and it switches a muzzle flash object on
 * and off.
 */
using UnityEngine;

public class DeathBehaviour : MonoBehaviour
{
    private Enemy_Behaviour EnemyClass;
    private BossEnemyScript BossEnemyClass;

    [HideInInspector] public bool MoveForward;
    [HideInInspector] public bool MoveBackward;

    public int state;
    public bool ChangeState;

    private float initBossLife;

    public float HealthEventPercentage;
    public float HealthEvent;

    public GameObject MuzzleParticle_Obj;

    // Use this for initialization
    void Start ()
    {
        BossEnemyClass = GetComponent<BossEnemyScript>();
        EnemyClass = GetComponent<Enemy_Behaviour>();
        initBossLife = BossEnemyClass.BossLife;
        HealthEvent = initBossLife;
        // The first threshold is 20% below starting life: for example, 500 life gives 500 - 100 =
        // 400.
        HealthEvent = HealthEvent - ((initBossLife * 20) / 100);
    }

    // Update is called once per frame
    void Update ()
    {
        // The movement step runs only while a flip is pending or the enemy is retreating. A
        // forward move gets its impulse in the frame of the flip and is not repeated afterwards.
        if(ChangeState||MoveBackward)
        {
            MovementNState_Func();
        }

    }

    void MovementNState_Func()
    {
        if(ChangeState)
        {
            // A state of 0 starts a retreat and records 1. Any other value starts a forward move
            // and resets state to 0.
            if (state == 0)
            {
                MoveBackward = true;
                MoveForward = false;
                state = 1;
                ChangeState = false;
            }
            else
            {
                MoveBackward = false;
                MoveForward = true;
                state = 0;
                ChangeState = false;
            }
        }

        if(MoveForward)
        {
            EnemyClass.stopMoving = false;
            EnemyClass.startImpulse = true;
            EnemyClass.GiveImpulseForce();
            EnemyClass.Anim.SetBool("Attack", false);
            EnemyClass.Anim.SetBool("Attack2", false);
            EnemyClass.Anim.SetBool("Walk", true);
        }

        else if(MoveBackward)
        {
            EnemyClass.stopMoving = true;
            // Moves the enemy along its local x axis at twice its movement force per second,
            // scaled by frame time.
            transform.Translate(EnemyClass.MovementForce * 2 * Time.deltaTime, 0, 0);
            EnemyClass.Anim.SetBool("Attack", false);
            EnemyClass.Anim.SetBool("Attack2", false);
            EnemyClass.Anim.SetBool("Walk", true);
        }
    }

    private void OnTriggerEnter2D(Collider2D Col)
    {
        if(Col.gameObject.tag == "Player")
        {
            MoveForward = false;
            EnemyClass.stopMoving = true;
            // Clears any leftover velocity, such as from the forward impulse, so the enemy stays
            // in place while it attacks.
            EnemyClass.rig_body.velocity = Vector2.zero;
            Events._Inst.AddEnemyTo_List(EnemyClass);
            if (EnemyClass.Anim != null)
            {
                EnemyClass.Anim.SetBool("Attack2", true);
                EnemyClass.Anim.SetBool("Walk", false);
            }

            EnemyClass.IsTouchingHand = true;
        }
    }

    private void OnTriggerExit2D(Collider2D Col)
    {
        if(Col.gameObject.tag == "Player")
        {
            Events._Inst.RemoveFromEnemy_List(EnemyClass);
        }
    }

    public void ResetHealthEvent()
    {
        // Each call lowers the threshold by HealthEventPercentage of starting life. For example,
        // 500 life at 10% takes it from 400 to 350.
        HealthEvent = HealthEvent - ((initBossLife * HealthEventPercentage) / 100);
    }

    public void GenerateMuzzle_Flash()
    {
        MuzzleParticle_Obj.SetActive(true);
    }

    public void TurnOff_Muzzle()
    {
        MuzzleParticle_Obj.SetActive(false);
    }
}
