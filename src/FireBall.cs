/*
 * Boss fireball that can be caught, flicked back and sent against a boss. OnEnable and OnDisable
 * reset it: physics off, not flicked, layer 13; a death fireball also starts from rest with an
 * upward kick and slides left until flicked. A flick moves it to layer 14, applies xForce and
 * yForce, and disables it two seconds later. Touching the player registers it in
 * Events._Inst.BossFireBalls, and hitting the boss whose tag matches its type throws that boss
 * away. Hitting the ground or the hand goes through GenerateParticle, which spawns a typed
 * particle, damages the hand unless FellFromHand is set, and unregisters it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireBall : MonoBehaviour {
    [Header("Variables")]
    public float DamagePower;
    public enum FireBallType
    {
        DarkAura,
        CutThroat,
        CrystalDrake,
        Death
    };

    [Header("Properties")]
    public Transform initPos;
    public GameObject HandTarget;
    public Rigidbody2D rigBody;
    public float speed;
    public float firballFinalMovement;
    public float firballFinalJump_Force;

    public bool start;

    public bool flicked;

    public float _angle;

   
    public GameObject forcePosition;
    public Launcher fireBall_Launcher;

    public LayerMask layerChange;
    public LayerMask initLayer;

    [Tooltip("Keep the value above 1000f")]
    public float xForce;
    public float yForce;

    public bool isDeathFireBall;

    public FireBallType fireEnemyType;

    public bool FellFromHand;

    /// <summary>
    /// Cached in Start, so it is still null during the first OnEnable, which runs before Start.
    /// </summary>
    Collider2D collider;
    void Awake () {
     	
    }
    void OnEnable()
    {
        if(collider != null)
        {
            collider.isTrigger = false;
        }
        flicked = false;    
            if (isDeathFireBall)
            {
            rigBody.velocity = Vector2.zero;
            AddDeathFireBall_Force();
            }
        rigBody.simulated = false;
        FellFromHand = false;
    }

    void OnDisable()
    {
        // Undoes the flick's layer 14 and disables the launcher so the next enable starts
        // unflicked.
        gameObject.layer = 13;
        if(fireBall_Launcher != null)
        {
            fireBall_Launcher.enabled = false;
        }
        flicked = false;
        if (rigBody != null)
        {
            rigBody.simulated = false;
            rigBody.velocity = Vector2.zero;
        }
    }

    void Start ()
    {
        start = true;
        collider = GetComponent<Collider2D>();
    }
    void Update()
    {
        // Keyboard S snaps it to initPos and Space sets start.
        if (Input.GetKey(KeyCode.S))
        {
            transform.position = initPos.position;
        }

        if (Input.GetKey(KeyCode.Space))
        {
            start = true;
        }

        if (isDeathFireBall)
        {
            if(!flicked)	
                transform.Translate(-firballFinalMovement * Time.deltaTime, 0, 0);
        }
    }

    public void FlickFireBall()
    {
      
        rigBody.velocity = Vector2.zero;
        addFlickForce();
    }
    private void addFlickForce()
    {
        print("Flicked FireBall");
        flicked = true;
        // Stays on layer 14 until OnDisable restores 13.
        gameObject.layer = 14;
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DeactivateFireBall());
        }
        rigBody.freezeRotation = false;
        // ForceMode2D.Force is scaled by the physics step, so one call needs a large value to move
        // it noticeably.
        rigBody.AddForce(new Vector2(xForce, yForce), ForceMode2D.Force);
    }

    IEnumerator DeactivateFireBall()
    {
        yield return new WaitForSeconds(2.0f);
        gameObject.SetActive(false);
        
    }

    private void OnTriggerEnter2D(Collider2D Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            // The collider becomes a trigger so the ball passes through the player, and it is
            // registered for Events to track.
            collider.isTrigger = true;
            Events._Inst.BossFireBalls.Add(this);
        }
        if (Col.gameObject.tag == "FireBallOnHand")
        {
            GenerateParticle();
            this.gameObject.SetActive(false);
        }

        // Each type hurts only the boss carrying its own tag, using the same particle index as
        // GenerateParticle; this path skips GenerateParticle, so it deals no hand damage and
        // leaves BossFireBalls unchanged.
        switch (fireEnemyType)
        {
            case FireBallType.DarkAura:
                if (fireEnemyType == FireBallType.DarkAura)
                {
                    if (Col.gameObject.tag == "DarkAuraEnemy")
                    {
                        //Generate Fireball Particles
                        ParticleSystem_Handler.Instance.Get_Hit_BossFireball(gameObject, 1).SetActive(true);
                        Col.gameObject.GetComponent<BossEnemyScript>().HitByFireBall();
                        this.gameObject.SetActive(false);
                    }
                }
                break;
            case FireBallType.CutThroat:
                if (Col.gameObject.tag == "CutThroatEnemy")
                {
                    //Generate Fireball Particles
                    ParticleSystem_Handler.Instance.Get_Hit_BossFireball(gameObject, 3).SetActive(true);
                    Col.gameObject.GetComponent<BossEnemyScript>().HitByFireBall();
                    this.gameObject.SetActive(false);
                }
                break;
            case FireBallType.CrystalDrake:
                if (Col.gameObject.tag == "CrystalDrakeEnemy")
                {
                    //Generate Fireball Particles
                    ParticleSystem_Handler.Instance.Get_Hit_BossFireball(gameObject, 2).SetActive(true);
                    Col.gameObject.GetComponent<BossEnemyScript>().HitByFireBall();
                    this.gameObject.SetActive(false);
                }
                break;

            case FireBallType.Death:
                if (Col.gameObject.tag == "DeathEnemy")
                {
                    //Generate Fireball Particles
                    ParticleSystem_Handler.Instance.Get_Hit_BossFireball(gameObject, 4).SetActive(true);
                    Col.gameObject.GetComponent<BossEnemyScript>().HitByFireBall();
                    this.gameObject.SetActive(false);
                }
                break;
        }
    }

    void OnCollisionEnter2D(Collision2D Col)
    {
        if (Col.gameObject.tag == "Ground")
        {
            rigBody.velocity = Vector2.zero;
            rigBody.simulated = false;
            // GenerateParticle runs before FellFromHand is cleared, so a ball marked as fallen
            // from the hand deals no damage.
            GenerateParticle();
            FellFromHand = false;
            this.gameObject.SetActive(false);
        }
    }

    private void GenerateParticle()
    {
        switch (fireEnemyType)
        {
            case FireBallType.DarkAura:
                ParticleSystem_Handler.Instance.Get_Hit_BossFireball(gameObject, 1).SetActive(true);
                break;
            case FireBallType.CrystalDrake:
                ParticleSystem_Handler.Instance.Get_Hit_BossFireball(gameObject, 2).SetActive(true);
                break;
            case FireBallType.CutThroat:
                ParticleSystem_Handler.Instance.Get_Hit_BossFireball(gameObject, 3).SetActive(true);
                break;
            case FireBallType.Death:
                ParticleSystem_Handler.Instance.Get_Hit_BossFireball(gameObject, 4).SetActive(true);
                break;
        }


        print("Generate Fireball Particle");
        if (!FellFromHand)
        {
            Events._Inst.DoDamageToHand(DamagePower);
        }

        // Undoes the registration made on player contact; List.Remove does nothing if the ball is
        // not in the list.
        Events._Inst.BossFireBalls.Remove(this);
    }

    public void AddDeathFireBall_Force()
    {
        rigBody.AddForce(Vector2.up * firballFinalJump_Force);
    }
}
