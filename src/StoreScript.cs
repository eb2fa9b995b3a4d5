/*
 * Slides the store panel in with UITween when it is enabled. CloseWindow plays the 0.5 s slide-out
 * and deactivates the panel after 0.6 s, so the tween finishes first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoreScript : MonoBehaviour
{
    Vector3 StartPos;

    void OnEnable()
    {
        this.transform.GetComponent<UITween>().SlideIn(0.5f);
    }
    // Use this for initialization
    void Start ()
    {
        StartPos = transform.position;
	}

    public void CloseWindow()
    {
        StartCoroutine(CloseAnimation());
    }

    IEnumerator CloseAnimation()
    {
        this.transform.GetComponent<UITween>().SlideOut(0.5f);
        yield return new WaitForSeconds(0.6f);
        gameObject.SetActive(false);
    }
}
