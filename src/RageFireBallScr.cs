/*
 * Moves a projectile along its forward axis at xMovementSpeed units per second and deactivates it
 * when it touches an object tagged exactly Ground.
 */
using UnityEngine;

public class RageFireBallScr : MonoBehaviour {

	public float xMovementSpeed;
	public float yMovementSpeed;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += transform.forward * Time.deltaTime * xMovementSpeed;
	}

	void OnCollisionEnter2D (Collision2D col) {
		if (col.gameObject.tag == "Ground")
			gameObject.SetActive (false);
	}
}
