using UnityEngine;

public class ResolutionSetter : MonoBehaviour {

	public float UnitsSize;									// width in units that the camera shows

	Camera cam;

	void Awake () {
		cam = GetComponent<Camera> ();
	}

	void Update () {
		// orthographicSize is half the height shown.
		cam.orthographicSize = UnitsSize / cam.aspect / 2;
	}
}
