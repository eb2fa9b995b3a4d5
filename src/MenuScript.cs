/*
 * Handles the menu buttons: loading gameplay, quitting, opening panels stored on the MenuItems
 * singleton, and showing a timed popup message. The panel openers rely on MenuItems._Inst, which
 * is assigned only in that component's Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public Text PopupText;

    public void LoadGame()
    {
        SceneManager.LoadScene("GamePlay");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void OpenLeaderBoard()
    {
        MenuItems._Inst.LeaderBoardGO.SetActive(true);
    }

    public void OpenStore()
    {
        MenuItems._Inst.StoreGO.SetActive(true);
    }

    public void OpenCredits()
    {
        MenuItems._Inst.CreditsGO.SetActive(true);
    }

    public void OpenSettings()
    {
        MenuItems._Inst.SettingsGO.SetActive(true);
    }

    public void ShowMessagePopup(string MessageString)
    {
        StartCoroutine(MessageSequence(MessageString));
    }

    public void OpenPlayMenu()
    {
        MenuItems._Inst.PlayGO.SetActive(true);
    }

    IEnumerator MessageSequence(string MessageString)
    {
        PopupText.text = MessageString;
        // Scales the popup's parent up over 0.4 s, keeps it visible for 2 s, then scales it back
        // to zero.
        iTween.ScaleTo(PopupText.transform.parent.gameObject, Vector3.one, 0.4f);
        yield return new WaitForSeconds(2f);
        iTween.ScaleTo(PopupText.transform.parent.gameObject, Vector3.zero, 0.4f);

    }

    public void LoadGameAtLevel(int lvlNo)
    {
        // LoadScene takes effect at the end of the frame, so the difficulty below is still saved
        // before the scene changes.
        SceneManager.LoadScene(1);
        // Saves a zero-based index: for example, level 1 stores 0 and level 3 stores 2.
        PlayerPrefs.SetInt("selectedDifficulty",(lvlNo-1));
    }


}
