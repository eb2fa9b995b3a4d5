/*
 * Sets the given Animator's "UP" bool to true; End hides this object's parent GameObject.
 */
using UnityEngine;

public class StartAnim3 : MonoBehaviour {
	public Animator animate;
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void OnEnableAnimator(Animator anim){
		anim.SetBool("UP", true);
	}
	
	public void End()
	{
		this.transform.parent.gameObject.SetActive(false);
	}
}
