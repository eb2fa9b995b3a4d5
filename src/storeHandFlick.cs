/*
 * Drives the store hand's Animator through a double flick. The first SetFlickAgain call asks for
 * one more flick and later calls send the hand idle. checkForCond marks the double flick done once
 * the repeat has happened, and ResetDoubleFlick_Bool clears the count and the flags.
 */
using UnityEngine;

public class storeHandFlick : MonoBehaviour
{
    public Animator anim;
    public bool DoneDoubleFlick;

    public int flickCount;

    // Use this for initialization
    void Start ()
    {
	
	}

    public void SetFlickAgain()
    {
        if (flickCount < 1)
        {
            flickCount += 1;
            anim.SetBool("FlickAgain", true);
        }
        else
        {
            anim.SetBool("FlickAgain", false);
            anim.SetBool("GoIdle", true);
        }
    }

    public void checkForCond()
    {
        if(flickCount>=1)
        {
            DoneDoubleFlick = true;
            anim.SetBool("FlickAgain", false);
            anim.SetBool("GoIdle", true);
        }
    }

    public void ResetDoubleFlick_Bool()
    {
        flickCount = 0;
        // Only GoIdle is cleared here; FlickAgain keeps whatever value it was last given.
        anim.SetBool("GoIdle", false);
        DoneDoubleFlick = false;
    }
}
