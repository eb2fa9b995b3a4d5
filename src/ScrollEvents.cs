/*
 * Scrolls a ScrollRect with the arrow keys and moves two parallax ScrollRects at slower rates; the
 * drag callbacks only log.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollEvents : MonoBehaviour {

	public GameObject Parallex1;
	public GameObject contentGO;
	public ScrollRect scrollrect;
	public ScrollRect px1;
	public ScrollRect px2;

	// Use this for initialization
	void Start () {
		scrollrect = GetComponent<ScrollRect> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame px1 moves half and px2 a third of the main step; holding right for 100 frames
		// moves the main view by 1.0, px1 by 0.5 and px2 by about 0.33.
		if (Input.GetKey (KeyCode.RightArrow)) {
			scrollrect.horizontalNormalizedPosition += 0.01f;
			px1.horizontalNormalizedPosition += 0.005f;
			px2.horizontalNormalizedPosition += 0.00333333333333333333f;

		}
		if (Input.GetKey (KeyCode.LeftArrow)) {
			scrollrect.horizontalNormalizedPosition -= 0.01f;
			px1.horizontalNormalizedPosition -= 0.005f;
			px2.horizontalNormalizedPosition -= 0.00333333333333333333f;
		}
	
	}

	public void Scrollvents()
	{
		// Snaps Parallex1 to the content position only while its x is above -1000.
		if (Parallex1.GetComponent<RectTransform> ().position.x > -1000) {
			Parallex1.GetComponent<RectTransform> ().position = contentGO.GetComponent<RectTransform> ().position;

		}
		print ("Scroll Started");
	}
	public void dragg()
	{
		print ("dragg()");
	}
	public void Begindragg()
	{
		print ("Begindragg()");
	}
	public void Enddragg()
	{
		print ("Enddragg()");
	}
}
