using UnityEngine;

public class Launcher : MonoBehaviour {

	public Transform _bullseye;

	// Enabling the launcher throws its body on a parabola that lands on _bullseye.
	void OnEnable () {
		if (_bullseye != null) {
			GetComponent<Rigidbody2D> ().velocity = Trajectory.GetParableInitialVelocity (transform.position, _bullseye.position);
		}
	}
}
