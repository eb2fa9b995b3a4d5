/*
 * Forwards each upgrade request to the HandPropertiesManager singleton and plays the upgrade
 * sound. The level upgrade also clears the animator's Update flag, and the flick upgrade clears
 * GotUpgraded after the manager call.
 */
using UnityEngine;

public class HandStats_Update : MonoBehaviour
{
    public Animator HandStats_Anim;
    public AudioSource UpgradeSound;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void Update_Level()
    {
        HandStats_Anim.SetBool("Update", false);
        // HandPropertiesManager.Instance must already be assigned; otherwise these calls throw.
        HandPropertiesManager.Instance.Update_Level_Menu();
        UpgradeSound.Play();
    }

    public void Update_Flick()
    {
        HandPropertiesManager.Instance.Update_FlickStats_Menu();
        HandPropertiesManager.Instance.GotUpgraded = false;
        UpgradeSound.Play();
    }

    public void Update_Health()
    {
        HandPropertiesManager.Instance.Update_HealthStats_Menu();
        UpgradeSound.Play();
    }

    public void Update_Punch()
    {
        HandPropertiesManager.Instance.Update_PunchStats_Menu();
        UpgradeSound.Play();
    }
}
