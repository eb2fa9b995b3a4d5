/*
 * Drives a blood-splatter animation through one Animator bool, and exposes itself as a static
 * instance so other code can switch it on and off.
 */
using UnityEngine;

public class BloodSplatter_Scr : MonoBehaviour {

	public static BloodSplatter_Scr Instance;
	public Animator bloodSplatter_Anim;

	// Use this for initialization
	void Start ()
    {
        Instance = this;
        bloodSplatter_Anim = GetComponent<Animator>();
		
	}
	
	public void turnOn_Splatter()
    {
        bloodSplatter_Anim.SetBool("StartBloodSplatter", true);
    }

    public void turnOff_Splatter()
    {
        bloodSplatter_Anim.SetBool("StartBloodSplatter", false);
    }
}
