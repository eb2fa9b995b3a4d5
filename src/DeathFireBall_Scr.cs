/*
 * Fireball that slides left every frame at firballFinalMovement units per second.
 * FireballEnemy_Attack turns physics on and kicks it upward, FlickFireBall knocks it right with
 * spin and disables it after two seconds, and touching a FireBallOnHand object disables it at
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeathFireBall_Scr : MonoBehaviour {

    public float firballFinalJump_Force;
    public float firballFinalMovement;

    public float speed;

    public Rigidbody2D rig_body;
    [HideInInspector]
    public bool stopMoving;
    [HideInInspector]
    public bool fireBallEnemy_Jump;

    public GameObject forcePosition;

    private void Awake()
    {
        rig_body = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update ()
    {       
            // Translate moves it apart from the rigidbody, so the slide continues even after a
            // flick.
            transform.Translate(-firballFinalMovement * Time.deltaTime, 0, 0);
    }

    public void FireballEnemy_Attack()
    {
        rig_body.simulated = true;
        rig_body.AddForce(Vector2.up * firballFinalJump_Force);
    }

    public void FlickFireBall()
    {
        rig_body.velocity = Vector2.zero;
        addFlickForce();
    }
    private void addFlickForce()
    {
        print("Flicked FireBall");
        // A coroutine cannot start on an inactive object, so the two-second timer is started only
        // while active.
        if (this.gameObject.activeInHierarchy)
        {
            StartCoroutine(DeactivateFireBall());
        }
        
        rig_body.freezeRotation = false;
        // Force at the off-centre forcePosition adds torque now that rotation is unfrozen.
        rig_body.AddForceAtPosition(Vector2.right * speed, forcePosition.transform.position);
    }

    IEnumerator DeactivateFireBall()
    {
        yield return new WaitForSeconds(2.0f);
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D Col)
    {
        if(Col.gameObject.tag == "FireBallOnHand")
        {
            GenerateParticle();
            this.gameObject.SetActive(false);
        }
    }


    private void GenerateParticle()
    {
        print("Generate Fireball Particle");
    }
}
