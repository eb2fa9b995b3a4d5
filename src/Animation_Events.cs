/*
 * Animation-event target that hides the parent of this animated object once the white health
 * animation calls it.
 */
using UnityEngine;

public class Animation_Events : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    public void DisableWhiteHealth_Anim()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
