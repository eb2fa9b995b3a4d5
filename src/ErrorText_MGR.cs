using UnityEngine;

public class ErrorText_MGR : MonoBehaviour {

	public Animator anim;

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Clears the Show flag so the error text can be shown again by setting it true later.
	/// </summary>
	public void ResetShow()
	{
		anim.SetBool ("Show", false);
	}
}
