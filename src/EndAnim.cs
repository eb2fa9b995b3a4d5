using UnityEngine;

public class EndAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Hides the parent object, so this object goes with it.
    /// </summary>
    public void End()
    {
        this.transform.parent.gameObject.SetActive(false);
    }
}
