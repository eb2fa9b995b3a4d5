/*
 * Slides the settings panel in with UITween when it is enabled. Closing plays the 0.5 s slide-out
 * and deactivates the panel 0.6 s later, and OpenCredits shows the credits panel through
 * MenuItems.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour
{
    /// <summary>
    /// These toggles are exposed to the scene, but this script never reads them.
    /// </summary>
    public Toggle MusicToggle;
    public Toggle VFXToggle;
    Vector3 StartPos;

    void OnEnable()
    {
        this.transform.GetComponent<UITween>().SlideIn(0.5f);
    }
    // Use this for initialization
    void Start()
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

    public void OpenCredits()
    {
        MenuItems._Inst.CreditsGO.SetActive(true);
    }
}
