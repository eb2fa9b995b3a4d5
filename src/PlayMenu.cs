/*
 * Grows this menu to full scale with iTween each time it is enabled. CloseLeaderboard shrinks it
 * to zero over 0.5 s and deactivates it after 0.6 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayMenu : MonoBehaviour
{

    void OnEnable ()
    {
        iTween.ScaleTo(this.gameObject, Vector3.one, 0.5f);
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    public void CloseLeaderboard()
    {
        StartCoroutine(CloseAnimation());
    }

    IEnumerator CloseAnimation()
    {
        iTween.ScaleTo(this.gameObject, Vector3.zero, 0.5f);
        yield return new WaitForSeconds(0.6f);
        gameObject.SetActive(false);
    }
}
