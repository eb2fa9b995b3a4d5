using UnityEngine;
using UnityEngine.UI;

public class HandBehaviour : MonoBehaviour {

	public static HandBehaviour Instance;

	public float HandHealth;								// full life of the hand, set by HandPropertiesManager
	public bool BuyDoubleClick;								// double flick bought

	[Header("Endless Timer")]
	public bool startTimer;
	public float overAllSeconds;
	public int minutes;
	public float seconds;
	public Text InGame_TimerText;

	void Awake () {
		Instance = this;
		BuyDoubleClick = PlayerPrefs.GetInt ("PurchaseDoubleFlick") == 1;
	}

	void Update () {
		// The timer stands still from the hand's death until play goes on.
		if (startTimer && !Events._Inst.GameOverB) {
			overAllSeconds += Time.deltaTime;
			minutes = (int)(overAllSeconds / 60);
			seconds = overAllSeconds % 60;
			InGame_TimerText.text = minutes.ToString ("00") + ":" + ((int)seconds).ToString ("00");
		}
	}

	public void ResetEndless_Timer () {
		overAllSeconds = 0;
		minutes = 0;
		seconds = 0;
		InGame_TimerText.text = "00:00";
	}

	public void InGame_EndlessTimer_Check (int show) {							// 1 shows the in-game timer, 0 hides it
		InGame_TimerText.gameObject.SetActive (show == 1);
	}
}
