/*
 * Stops enemies with certain tags when they enter this trigger and switches them into their attack
 * state. Four inspector flags pick which tags this collider reacts to, and more than one may be
 * set. For each match it zeroes the body's velocity, sets stopMoving on Enemy_Behaviour, sets
 * chooseFireBall on FireBallManager and swaps the Walk animation for Attack.
 */
using UnityEngine;

public class BossStopCollider : MonoBehaviour {

    /// <summary>
    /// Each flag enables the matching tag check below. The tagged object must carry Rigidbody2D,
    /// Enemy_Behaviour and FireBallManager.
    /// </summary>
    public bool darkAura;
    public bool cutThroatBitch;
    public bool crystalDrake;
    public bool death;

	// Use this for initialization
	void Start () {
		
	}

    void OnTriggerEnter2D(Collider2D Col)
    {
        // These are nested ifs, so the tag is tested only when the flag for that enemy is on.
        if(darkAura)
        if (Col.gameObject.tag == "DarkAuraEnemy")
        {
            Col.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            Col.gameObject.GetComponent<Enemy_Behaviour>().stopMoving = true;
            Col.gameObject.GetComponent<FireBallManager>().chooseFireBall = true;
            Col.gameObject.GetComponent<Enemy_Behaviour>().Anim.SetBool("Attack", true);
            Col.gameObject.GetComponent<Enemy_Behaviour>().Anim.SetBool("Walk", false);
        }

        if (cutThroatBitch)
            if (Col.gameObject.tag == "CutThroatEnemy")
            {
                Col.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                Col.gameObject.GetComponent<Enemy_Behaviour>().stopMoving = true;
                Col.gameObject.GetComponent<FireBallManager>().chooseFireBall = true;
                Col.gameObject.GetComponent<Enemy_Behaviour>().Anim.SetBool("Attack", true);
                Col.gameObject.GetComponent<Enemy_Behaviour>().Anim.SetBool("Walk", false);
            }

        if (crystalDrake)
            if (Col.gameObject.tag == "CrystalDrakeEnemy")
            {
                Col.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                Col.gameObject.GetComponent<Enemy_Behaviour>().stopMoving = true;
                Col.gameObject.GetComponent<FireBallManager>().chooseFireBall = true;
                Col.gameObject.GetComponent<Enemy_Behaviour>().Anim.SetBool("Attack", true);
                Col.gameObject.GetComponent<Enemy_Behaviour>().Anim.SetBool("Walk", false);
            }

        if (death)
            if (Col.gameObject.tag == "DeathEnemy")
            {
                // The Death enemy is stopped only while MoveForward is false, and its MoveBackward
                // flag is cleared as part of that stop.
                if (!Col.gameObject.GetComponent<DeathBehaviour>().MoveForward)
                {
                    Col.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    Col.gameObject.GetComponent<DeathBehaviour>().MoveBackward = false;
                    Col.gameObject.GetComponent<Enemy_Behaviour>().stopMoving = true;
                    Col.gameObject.GetComponent<FireBallManager>().chooseFireBall = true;
                    Col.gameObject.GetComponent<Enemy_Behaviour>().Anim.SetBool("Attack", true);
                    Col.gameObject.GetComponent<Enemy_Behaviour>().Anim.SetBool("Walk", false);
                }
            }

    }

    
}
