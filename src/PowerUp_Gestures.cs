/*
 * Reads the first touch each frame and turns finished swipes into power-up events, each gated on
 * rage being at least 1.
 */
using UnityEngine;
using System.Collections;

public class PowerUp_Gestures : MonoBehaviour {
	public bool android;
	
	private Vector2 startPos;

	public float minSwipeDistY;
	public float minSwipeDistX;

	private Touch touchInp;

	private bool once;

	void Start () {
		
	}

	void Update () {
		// for fast testing
		if (Input.GetKey (KeyCode.Space)) {
			Events._Inst.startToLevitate ();
		}

		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
			if (touch.tapCount >= 2) {
				touch.tapCount = 0;
			}
			switch (touch.phase) {
			case TouchPhase.Began:
				startPos = touch.position;
				break;
			case TouchPhase.Ended:
				// Only the y difference counts: start y 100, end y 400 gives 300.
				float swipeDistVertical = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, startPos.y, 0)).magnitude;
				// With minSwipeDistY 200, that 300 passes and the sign picks up or down.
				if (swipeDistVertical > minSwipeDistY) {
					float swipeValue = Mathf.Sign (touch.position.y - startPos.y);
					if (swipeValue > 0) {
						if (Events._Inst.GetRage () >= 1) {	// Check if Rage reached full or not
							Events._Inst.startToLevitate ();
							print ("Swipe Up: LEVITATION");
						}
					} else if (swipeValue < 0) {        //Swipe down
						if (Events._Inst.GetRage () >= 1) {	// Check if Rage reached full or not
							Events._Inst.activateShield ();
							print ("SHIELD ACTIVATED");
						}
					}
				}

				// Checked separately from the vertical test, so one diagonal swipe can fire both a
				// vertical action and a punch.
				float swipeDistHorizontal = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (startPos.x, 0, 0)).magnitude;
				if (swipeDistHorizontal > minSwipeDistX) {
					float swipeValue = Mathf.Sign (touch.position.x - startPos.x);
					// A right swipe does nothing.
					if (swipeValue > 0) {   //Swipe Right
						
					} else if (swipeValue < 0 && Events._Inst.GetRage () >= 1) {  //Swipe Left
						Events._Inst.PunchButtonf (true);
						print ("PUNCH");
					}
				}
				break;
			}
		}
	}

	IEnumerator setOnce()
	{
		yield return new WaitForSeconds (2);
		once = false;
	}
}
