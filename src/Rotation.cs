/*
 * Aligns the object with its Rigidbody velocity each frame, from the end of a collision until the
 * next one begins.
 */
using UnityEngine;

public class Rotation : MonoBehaviour 
{

	bool _rotate = false;

	void Update () {
		Vector3 V3velocity = GetComponent<Rigidbody> ().velocity;
		if (_rotate) {
			transform.rotation =Quaternion.LookRotation (V3velocity);

		}
	}

	void OnCollisionEnter (Collision other) {
		_rotate = false;
	}

	void OnCollisionExit (Collision other) {
		_rotate = true;
	}

}
