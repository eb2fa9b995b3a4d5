/*
 * Gem button that reports clicks to PlayerStatsScript and, after Literals.TimeForGemsOnScren
 * seconds, shrinks over half a second and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GemButtonScript : MonoBehaviour
{

    public void GemClicked()
    {
        PlayerStatsScript._inst.GemClicked(gameObject);
    }


    IEnumerator DeactivateGem()
    {
        yield return new WaitForSeconds(Literals.TimeForGemsOnScren);

        iTween.ScaleTo(gameObject, Vector3.zero, 0.5f);
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }


    // Use this for initialization
    void Start()
    {
        StartCoroutine(DeactivateGem());
    }

}
