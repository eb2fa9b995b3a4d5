/*
 * Sets the given Animator's "UP" flag; End deactivates this object's parent.
 */
using UnityEngine;

public class StartAnim1 : MonoBehaviour {

	public Animator animate;
	
	public void OnEnableAnimator(Animator anim) {
		anim.SetBool("UP", true);
	}
	
	public void End()
	{
		this.transform.parent.gameObject.SetActive(false);
	}
}
