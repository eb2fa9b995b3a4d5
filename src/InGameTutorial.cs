/*
 * Runs the in-game tutorial steps: it shows prompts, freezes time while they are up, and brings in
 * the enemies for each step. Every enable clears the three tutorial keys in PlayerPrefs, so
 * progress restarts each time. Ending the flick step resumes the first enemy and shows the next
 * prompt. Closing the wisps prompt restores time, records that step, and after one second enables
 * the punch-tutorial enemies.
 */
using UnityEngine;
using System.Collections;

public class InGameTutorial : MonoBehaviour {

	public static InGameTutorial Instance;

	[Header("Canvas Objects")]
	[Space]
	public GameObject TapToFlick_Text;
	public GameObject FlickTillDeath_Text;
	public GameObject UseWisps_Text;

	[Space]
	public GameObject Ext_TutorialPanel;
	public GameObject orig_Panel;
	public GameObject punchbutton;

	[Header("Enemy Objects")]
	[Space]
	[Header("FlickTutorial Enemy")]
	public GameObject GrimEnemy1;

	[Header("Punch Tutorial Enemies")]
	public GameObject GrimEnemy2;
	public GameObject BigGrim2;



	void Awake(){
		
		Instance = this;
	}

	void Start(){
		
	}

	void OnEnable(){
		ResetInGameTutorial ();
	}

	void ResetInGameTutorial(){
		PlayerPrefs.SetInt ("FlickTutorial", 0);
		PlayerPrefs.SetInt ("UseWispsTutorial", 0);
		PlayerPrefs.SetInt ("PunchTutorial", 0);
	}

	/// <summary>
	/// 1 shows and 0 hides; other values are ignored.
	/// </summary>
	public void TapTo_FlickText_Events(int state){
		switch(state){
		case 1:
			TapToFlick_Text.SetActive (true);
			break;
		case 0:
			TapToFlick_Text.SetActive (false);
			break;
		}
	}

	public void FlickTutorial_Done(){
		GrimEnemy1.GetComponent<BossEnemyScript> ().Resume_Tutorial ();
		PlayerPrefs.SetInt ("FlickTutorial", 1);
		FlickTillDeathText_Events (1);
	}

	public void FlickTillDeathText_Events(int state){
		switch(state){
		case 1:
			FlickTillDeath_Text.SetActive (true);
			break;
		case 0:
			FlickTillDeath_Text.SetActive (false);
			break;
		}
	}

	public void UseWispsText_Events(int state){
		switch(state){
		case 1:
			UseWisps_Text.SetActive (true);
			Time.timeScale = 0;
			break;
		case 0:
			// Time must run again before the coroutine starts, because its scaled one-second wait
			// would never finish at timeScale 0.
			Time.timeScale = 1;
			UseWisps_Text.SetActive (false);
			PlayerPrefs.SetInt ("UseWispsTutorial", 1);
			StartCoroutine (startPunchTutorial ());
			break;
		}
	}

	IEnumerator startPunchTutorial(){
		yield return new WaitForSeconds (1);
		Enable_PunchTut_Enemies ();
	}

	public void Enable_PunchTut_Enemies(){
		GrimEnemy2.SetActive (true);
		BigGrim2.SetActive (true);
	}



	public void Show_PunchButton(){
		// Leaves timeScale at 0; nothing in this class restores it afterwards.
		punchbutton.transform.parent = Ext_TutorialPanel.transform;
		Ext_TutorialPanel.SetActive (true);
		Time.timeScale = 0;
	}
}
