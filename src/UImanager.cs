/*
 * Forwards UI events to Animator bool parameters and to the global time scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

  
	void Start () {

    }
	
    #region Help
    /// <summary>
    /// Sets all four slide parameters together; onDisableAnimator clears the same four.
    /// </summary>
    public void onEnableAnimator(Animator anim)
    {

        anim.SetBool("SlideUP", true);
        anim.SetBool("SlideDOWN", true);
        anim.SetBool("SlideLEFT", true);
        anim.SetBool("SlideRIGHT", true);

    }

    public void onDisableAnimator(Animator anim)
    {

       anim.SetBool("SlideUP", false);
       anim.SetBool("SlideDOWN", false);
       anim.SetBool("SlideLEFT", false);
       anim.SetBool("SlideRIGHT", false);

    }
#endregion

    
    #region Cameras
    /// <summary>
    /// Each camera method sets one parameter and leaves the others as they are, so several CAM
    /// flags can be true at once unless the matching Disabled method is called.
    /// </summary>
    public void onCam1Enabled(Animator anim)
    {
        anim.SetBool("CAM1", true);
    }
    public void onCam2Enabled(Animator anim)
    {
        anim.SetBool("CAM2", true);
    }
    public void onCam3Enabled(Animator anim)
    {
        anim.SetBool("CAM3", true);
    }

    public void onCam1Disabled(Animator anim)
    {
        anim.SetBool("CAM1", false);
    }
    public void onCam2Disabled(Animator anim)
    {
        anim.SetBool("CAM2", false);
    }
    public void onCam3Disabled(Animator anim)
    {
        anim.SetBool("CAM3", false);
    }
#endregion



    public void onPause()
    {
        // A time scale of 0 stops scaled time for every script, including the WaitForSeconds in
        // CaptureScreenShot.TurnOnQuad, until onUnpause sets it back to 1.
        Time.timeScale = 0;
    }

    public void onUnpause()
    {
        Time.timeScale = 1;
    }
}
