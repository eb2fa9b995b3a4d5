/*
 * Scrolls a credits ScrollRect down automatically until it reaches the bottom, pausing while the
 * touched flag is set through the three public setters.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditsScroll : MonoBehaviour {

    public ScrollRect scrollrect;
    public bool touched;
    [Range(0.0001f, 0.05f)]
    public float scrollSpeed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (scrollrect.verticalNormalizedPosition > 0 && !touched) {
            // This is subtracted once per frame, so the scroll speed depends on the frame rate.
            scrollrect.verticalNormalizedPosition -= scrollSpeed;
        }
    }


    public void ChangeTouchState(bool val) {
        
        touched = val;
        

    }

    public void TrueTouched () {
        
        touched = true;
        
    }

    public void FalseTouched()
    {
        
        touched = false;
        

    }
}
