/*
 * Tracks blue and green gem counts and mirrors them into two UI texts. A clicked gem is handed to
 * the gem effect with a target position, and the blue count rises 0.7 seconds later, then the
 * texts are rewritten.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerStatsScript : MonoBehaviour {

	public static PlayerStatsScript _inst;

	public int BlueGemsCount;
	public int GreenGemsCount;
	public Text BlueGemText;
	public Text GreenGemText;

	// Use this for initialization
	void Start () {
		_inst = this;
		GreenGemsCount = 0;
		BlueGemsCount = 0;
		UpdateGemsCount();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void GemClicked(GameObject GO)
	{
		// The target is the first child of the blue text's parent.
		GemEffectScript._inst.AddGems (GO, BlueGemText.transform.parent.GetChild(0).transform.position);
		StartCoroutine (AddGemms ());
	}

	public void UpdateGemsCount()
	{
		// Concatenating with an empty string turns the int into its text.
		BlueGemText.text = System.String.Empty + BlueGemsCount;
		GreenGemText.text = System.String.Empty + GreenGemsCount;
	}

	IEnumerator AddGemms()
	{
		// The count changes only after this delay.
		yield return new WaitForSeconds (0.7f);
		BlueGemsCount++;
		UpdateGemsCount();
	}

}
