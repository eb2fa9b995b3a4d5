/*
 * Runs a fireball enemy that walks left, hops on ground contact and makes one final jump at a
 * FireBallJump trigger. Contact with the player adds it to Events._Inst.FireBallEnemies. Touching
 * the hand's fireball removes it, shows a hit particle and damages the hand with the damage cached
 * on enable, while FlickFireBall knocks it away and returns it to the pool two seconds later.
 * OnDisable resets movement and rotation so a pooled fireball starts fresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireBallEnemy_Scr : MonoBehaviour {

	public float MovementForce;
	public float JumpForce;
	public float firballFinalJump_Force;
	public float firballFinalMovement;
	public float speed;
	public float DamagePower;
	public bool stopMoving;
	public bool fireBallEnemy_Jump;
	public Rigidbody2D rig_body;
    public bool justSpawned;
	public GameObject forcePosition;
    public float Story_DamageDiviser;
    public float DamageInc_Factor;
    [Space]
    public float DamageDiviser = 1f;
    public float Endless_DamageDiviser = 1f;
    private float damageTobeDone;
    
	private void Awake () {
		rig_body = GetComponent <Rigidbody2D> ();
	}

    /// <summary>
    /// Registers once per spawn by clearing justSpawned, then caches damage; the divisor must be
    /// chosen before SetOverAll_Damage runs.
    /// </summary>
    private void OnEnable()
    {
        if(Events._Inst != null && justSpawned)
        {
            Events._Inst.SpawnedEnemyList.Add(this.gameObject);
            justSpawned = false;
        }

        if(ModeChanger.instance.StoryMode)
        {
            DamageDiviser = Story_DamageDiviser;
        }
        else
        {
            DamageDiviser = Endless_DamageDiviser;
        }
        SetOverAll_Damage();
    }

    /// <summary>
    /// Resets state for reuse; the identity rotation undoes any spin from a flick.
    /// </summary>
    private void OnDisable()
    {
        stopMoving = false;
        fireBallEnemy_Jump = false;
        rig_body.freezeRotation = true;
        transform.rotation = new Quaternion(0, 0, 0, 1);
    }

    /// <summary>
    /// Moves in Update, so distance per second is MovementForce, plus firballFinalMovement after
    /// the final jump.
    /// </summary>
    private void Update () {

		if(!stopMoving)
			transform.Translate (-MovementForce * Time.deltaTime, 0, 0);
		if (fireBallEnemy_Jump) 
			transform.Translate (-firballFinalMovement * Time.deltaTime, 0, 0);
	}

	private void OnCollisionEnter2D (Collision2D Col)
	{
		if (Col.gameObject.tag.Contains ("Ground") && !stopMoving) {
			rig_body.AddForce (Vector2.up * JumpForce);
		}

		// Each collision during the final jump adds one more frame's worth of leftward movement.
		if (fireBallEnemy_Jump) {
			transform.Translate (-firballFinalMovement * Time.deltaTime, 0, 0);
		}

		if (Col.gameObject.tag.Contains("GroundExtension")) {
			TouchedGroundExtension();
		}
	}

	public void FireballEnemy_Attack (){
		rig_body.simulated = true;
		rig_body.AddForce (Vector2.up * firballFinalJump_Force);
	}

	public void FlickFireBall ()
	{
		rig_body.velocity = Vector2.zero;
		addFlickForce ();
	}

	/// <summary>
	/// Unfreezing rotation and pushing at forcePosition rather than the centre lets the force spin
	/// the fireball; the return coroutine starts only while the object is active.
	/// </summary>
	private void addFlickForce ()
	{
        if(gameObject.activeInHierarchy)
            StartCoroutine(DeactivateFireBall ());
        rig_body.freezeRotation = false;
		rig_body.AddForceAtPosition (Vector2.right * speed, forcePosition.transform.position);
	}

	private IEnumerator DeactivateFireBall ()
	{
		yield return new WaitForSeconds (2f);
		Events._Inst.SpawnedEnemyList.Remove(this.gameObject);
		Events._Inst.FireBallEnemies.Remove (this);
		this.gameObject.SetActive (false);
	}

	private void OnTriggerEnter2D (Collider2D Col)
	{
		if (Col.gameObject.tag == "Player") {
			Events._Inst.FireBallEnemies.Add (this);
		}

		// Hitting the hand's fireball removes this enemy from both lists, spawns the hit particle
		// and deals damage before deactivating.
		if (Col.gameObject.tag == "FireBallOnHand") {
			if (Events._Inst.FireBallEnemies.Count > 0)
				Events._Inst.FireBallEnemies.Remove (this);
				
			GenerateParticle ();
			Events._Inst.SpawnedEnemyList.Remove (this.gameObject);
			gameObject.SetActive (false);
		}

		if (!fireBallEnemy_Jump && Col.gameObject.tag == "FireBallJump") {
			fireBallEnemy_Jump = true;
			rig_body.velocity = Vector2.zero;
			stopMoving = true;
			FireballEnemy_Attack ();
		}
	}

	private void GenerateParticle ()
	{
		ParticleSystem_Handler.Instance.Get_Hit_EnemyFireball (this.gameObject).SetActive (true);
        Events._Inst.DoDamageToHand(damageTobeDone);
    }

    
    private void DeactivateEnemyImmediately()     {        
		Events._Inst.SpawnedEnemyList.Remove (this.gameObject);
		this.gameObject.SetActive (false);
	}

	private void TouchedGroundExtension()     {        
		DeactivateEnemyImmediately ();
	}

    /// <summary>
    /// Same formula as the enemy damage: DamagePower / DamageDiviser plus DamageInc_Factor per
    /// check_Counter step above one, for example 6 / 2 + 0.5 * 2 = 4 at counter 3.
    /// </summary>
    private void SetOverAll_Damage()
    {
        if (HandPropertiesManager.Instance.check_Counter <= 0)
            damageTobeDone = DamagePower / DamageDiviser + DamageInc_Factor * (HandPropertiesManager.Instance.check_Counter);
        else
            damageTobeDone = DamagePower / DamageDiviser + DamageInc_Factor * (HandPropertiesManager.Instance.check_Counter - 1);
    }

}
