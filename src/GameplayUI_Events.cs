/*
 * Pauses and resumes play by toggling the pause panel and Time.timeScale; restart restores
 * timeScale before reloading, because it carries over scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameplayUI_Events : MonoBehaviour {

	public GameObject PausePanel;

	void Start(){
		if (PausePanel.activeInHierarchy == true) {
			PausePanel.SetActive (false);
		}
	}

	void Update () {
		
	}

	public void pauseEvent(int state){
		// Only 0 resumes and 1 pauses; other values do nothing.
		switch(state){
		case 0:
			Time.timeScale = 1;
			PausePanel.SetActive (false);
			break;
		case 1:
			PausePanel.SetActive (true);
			Time.timeScale = 0;
			break;
		}
	}

	public void restart(){
		Time.timeScale = 1;
		SceneManager.LoadScene (0);
	}

}
