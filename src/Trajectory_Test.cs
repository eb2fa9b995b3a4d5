using UnityEngine;

public class Trajectory_Test : MonoBehaviour {

    public GameObject Target;




    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey(KeyCode.Space)) {
		}
	}
}
