/*
 * Switches the menu between story and endless mode and sets the matching highlights and animator
 * flags. StoryM and EndlessM set StoryMode and call CheckMode. CheckMode chooses the animator
 * states from StoryMode, MenuAnim's gameplayReady and the saved FirstRun value. Start assigns the
 * static instance and runs CheckMode once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ModeChanger : MonoBehaviour 
{
	public GameObject ScrollCanvas;
	public Animator ModeAnimator;
	public Animator SC;
	public Animator StoryButtons;
	public Animator PlayButton;
	public Animator Sett;
	public Animator LeaderBoard;
	public GameObject MenuAnim;
	public GameObject SettParticle;
	public GameObject LBParticle;
	public bool StoryMode;

	[Space]
	public GameObject StorySelected_Highlight;
	[Space]
	public GameObject EndlessSelected_Highlight;

	public static ModeChanger instance;

	// Use this for initialization
	void Start () 
	{
		instance = this;
		CheckMode ();
	}

	public void CheckMode()
	{
		if (StoryMode)
		{
			StorySelected_Highlight.SetActive (true);
			EndlessSelected_Highlight.SetActive (false);

			// Before gameplay is ready, the scroll canvas opens only when FirstRun is 1; otherwise
			// the animator flags stay as they were.
			if (!this.MenuAnim.GetComponent<MenuAnim> ().gameplayReady && PlayerPrefs.GetInt ("FirstRun") == 1) 
			{
				ScrollCanvas.SetActive (true);
				if (ScrollCanvas.activeInHierarchy) {
					SC.SetBool ("RECT", true);
				}
				PlayButton.SetBool ("PLAY", false);
				StoryButtons.SetBool ("SB", true);
			} else if (this.MenuAnim.GetComponent<MenuAnim> ().gameplayReady) 
			{
				SC.SetBool ("RECT", false);
				PlayButton.SetBool ("PLAY", false);
				StoryButtons.SetBool ("SB", false);
			}
		}
		else if (!StoryMode) 
		{
			StorySelected_Highlight.SetActive (false);
			EndlessSelected_Highlight.SetActive (true);

			// Once gameplay is ready, both modes clear all three flags.
			if (!this.MenuAnim.GetComponent<MenuAnim> ().gameplayReady) {
				SC.SetBool ("RECT", false);
				PlayButton.SetBool ("PLAY", true);
				StoryButtons.SetBool ("SB", true);
			} else if (this.MenuAnim.GetComponent<MenuAnim> ().gameplayReady) {
				SC.SetBool ("RECT", false);
				PlayButton.SetBool ("PLAY", false);
				StoryButtons.SetBool ("SB", false);
			}
		}
		Debug.Log ("Checking Mode");
	}

	public void ModeChangerMove() 
	{
		// Opening the mode panel closes settings or the leaderboard if open, playing that panel's
		// particle effect.
		if (!ModeAnimator.GetBool ("MC")) 
		{
			ModeAnimator.SetBool ("MC", true);
			if (Sett.GetBool ("Sett"))
			{
				Sett.SetBool ("Sett", false);
				SettParticle.SetActive (true);
			}
			if (LeaderBoard.GetBool ("LB")) 
			{
				LeaderBoard.SetBool ("LB", false);
				LBParticle.SetActive (true);
			}
		} 
		else if (ModeAnimator.GetBool ("MC")) 
		{
			ModeAnimator.SetBool ("MC", false);
		}
	}

	public void StoryM()
	{
		StoryMode = true;
		PlayButton.SetBool ("PLAY", false);
		CheckMode();
	}

	public void EndlessM()
	{
		StoryMode = false;
		// CheckMode sets this again: it stays true only while gameplay is not ready.
		PlayButton.SetBool ("PLAY", true);
		CheckMode();
	}
}
