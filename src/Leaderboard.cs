/*
 * Closes this panel by waiting 0.6 s and then deactivating it. Its enable, disable and update
 * hooks do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Leaderboard : MonoBehaviour
{
	void OnEnable ()
    {
        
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
        yield return new WaitForSeconds(0.6f);
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        
    }
}
