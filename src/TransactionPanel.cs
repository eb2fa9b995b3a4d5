/*
 * Keeps a static instance whose call clears its animator's BUYWISPS flag.
 */
using UnityEngine;

public class TransactionPanel : MonoBehaviour {

	public static TransactionPanel instance;

	public Animator TransactionAnim;

	void Awake () {
		instance = this;
	}

	public void OnDisableAnimator () {
		TransactionAnim.SetBool ("BUYWISPS", false);
	}
}
