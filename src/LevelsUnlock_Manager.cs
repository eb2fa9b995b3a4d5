/*
 * Makes the first LevelsUnlocked level buttons interactable. The buttons are collected from
 * ParentOBJ's children and the count is read from PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelsUnlock_Manager : MonoBehaviour {

	public static int LevelsUnlocked;

	public int LevelUnlock_Thershold;

	public GameObject ParentOBJ;
	public List<GameObject> ButtonList;


	void Start(){
		for(int i=0;i<ParentOBJ.transform.childCount;i++){
			// Children are appended after any entries set in the inspector, so those would come
			// first in the list.
			ButtonList.Add (ParentOBJ.transform.GetChild (i).gameObject);
		}

		// GetInt gives 0 for a missing key, so the first launch seeds one unlocked level.
		if (PlayerPrefs.GetInt ("FirstLaunch") == 0) {		// First Launch
			PlayerPrefs.SetInt ("FirstLaunch", 1);
			PlayerPrefs.SetInt ("LevelsUnlocked", 1);
		}
		

		LevelsUnlocked = PlayerPrefs.GetInt ("LevelsUnlocked");
		setLock ();
	}

	void Update(){
		
	}

	/// <summary>
	/// Only enables buttons; LevelsUnlocked must not exceed the list's length.
	/// </summary>
	public void setLock(){
		for (int i = 0; i < LevelsUnlocked; i++) {
			ButtonList [i].GetComponent<Button> ().interactable = true;
		}
	}		
}
