/*
 * Slides this credits panel in with UITween each time it is enabled. CloseWindow slides it out,
 * then deactivates the panel once the wait ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreditsScript : MonoBehaviour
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
        // The 0.6 s wait is 0.1 s longer than the 0.5 s slide, so the panel is hidden only after
        // the tween finishes.
        yield return new WaitForSeconds(0.6f);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update ()
    {
	
	}
}
