/*
 * Game-over panel: on enable it plays its animation and fills in both score texts. When the run
 * beats the stored high score, it saves the new score, shows a congratulation and captures a
 * screenshot after 1.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver_Panel_Events : MonoBehaviour
{

    public Animator GameOverPanel_Anim;

    public Text CurrentScore_Text;
    public Text HighScore_Text;

    public Text Congo_Text;

    void OnEnable()
    {
        GameOverPanel_Anim.SetBool("Start", true);

        // Strict comparison, so equalling the best does not count; a missing key reads as 0.
        if (Events._Inst.YourScore > PlayerPrefs.GetInt("HighScore"))
        {
          
            Congo_Text.gameObject.SetActive(true);
            PlayerPrefs.SetInt("HighScore", Events._Inst.YourScore);

            StartCoroutine(TakeHighScore_ScreenShot());
        }

        CurrentScore_Text.text = string.Empty + Events._Inst.YourScore;
        // Read after the possible save, so it shows the new best.
        HighScore_Text.text = string.Empty + PlayerPrefs.GetInt("HighScore");
    }

    void OnDisable()
    {
        Congo_Text.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void FBShare()
    {  
        CaptureScreenShot.Instance.ScreenCapture();
        CaptureScreenShot.Instance.ScreenCapture();
    }
    public void ReStart()
    {
        // Cleared before reloading so the reloaded scene begins with the start flag false.
        Literals.startGame = false;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void HomeButton()
    {
        SceneManager.LoadScene(0);
    }

    IEnumerator TakeHighScore_ScreenShot()
    {
        yield return new WaitForSeconds(1.5f);
        CaptureScreenShot.Instance.ScreenCapture();
        CaptureScreenShot.Instance.ScreenCapture();
    }
}
