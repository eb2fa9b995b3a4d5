/*
 * Drives the game-over screen: it shows the panels for the current mode, animates the kill and
 * wisp counters, and stores run totals in PlayerPrefs. startCountUp does the main pass. In endless
 * mode it checks for a time high score, and in story mode it starts GameOver_hand moving. It then
 * starts both counters from zero toward the run's values in Events._Inst and adds the run's kills
 * to the stored total. StartDouble_CountUP later adds a fixed bonus of 20 wisps on top. Instance
 * is assigned in Start, so other scripts can reach it only after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver_Events : MonoBehaviour {

	public countUp_Value KillsText_CountUp;
	public countUp_Value WispText_CountUp;

	public static GameOver_Events Instance;

	[Space]
	public GameObject EndlessMode_Elements;
	public GameObject StoryMode_Elements;

	[Space]
	public Text GO_TimerText;

	[Space]
	public GameObject NewHighScore_OBJ;
	public AudioSource NewHighScore_Sound;

	public GPGDemo gpgDemo_Scr;


	void Start(){
		
		Instance = this;
	}

	

	void Update () {
		
	}

	public void startCountUp(){
		// Disabled first so the punch meter no longer drains while the results are shown.
		HandPropertiesManager.Instance.canReducePunchFill = false;
		if (!ModeChanger.instance.StoryMode) {
			SetHigh_Score();
		}else{
			GameOver_hand.Instance.startProgress = true;
		}
		KillsText_CountUp.currentValue = 0;
		KillsText_CountUp.TargetValue = Events._Inst.YourScore;

		// The total is written before the achievement check below, which receives the updated
		// total together with this run's kills.
		PlayerPrefs.SetInt ("TotalKills", (PlayerPrefs.GetInt ("TotalKills") + Events._Inst.YourScore));

		KillsText_CountUp.startCountUp = true;

		WispText_CountUp.currentValue = 0;
		WispText_CountUp.TargetValue = Events._Inst.WispCount;
		WispText_CountUp.startCountUp = true;

		WispNKills_Mgr.Instance.UpdateWisps ();
		WispNKills_Mgr.Instance.UpdateKills ();

		Achievements_MGR.Instance.Check_Kills_AchievementCondition (PlayerPrefs.GetInt ("TotalKills"), Events._Inst.YourScore);
	}

	/// <summary>
	/// Counts from the current wisp value to 20 more and adds the same 20 to the run and the stored
	/// total; each call adds another 20.
	/// </summary>
	public void StartDouble_CountUP(){
		WispText_CountUp.currentValue = Events._Inst.WispCount;
		WispText_CountUp.TargetValue = Events._Inst.WispCount + 20;
		WispText_CountUp.startCountUp = true;
		Events._Inst.WispCount = Events._Inst.WispCount + 20;

		PlayerPrefs.SetInt ("TotalWispsCollected", (PlayerPrefs.GetInt ("TotalWispsCollected") + 20));
		WispNKills_Mgr.Instance.UpdateWisps ();
		HandPropertiesManager.Instance.CheckForLevel_UP ();
	}

	public void ResetGO_Hand(){
		if (ModeChanger.instance.StoryMode) {
			GameOver_hand.Instance.Reset = true;
		}
	}

	public void SetHigh_Score(){
		// Strictly greater is required, so tying the stored time is not a new record. Because
		// GetFloat gives 0 for a missing key, any positive time sets the first record.
		if (HandBehaviour.Instance.overAllSeconds > PlayerPrefs.GetFloat ("HighScore_Time")) {
			NewHighScore_OBJ.SetActive (true);
			PlayerPrefs.SetFloat ("HighScore_Time", HandBehaviour.Instance.overAllSeconds);
			gpgDemo_Scr.OnAddScoreToLeaderBorad ();
			// The sound plays only when sfxVal is exactly 1.
			if (Sounds_Manager.Instance.sfxVal == 1) {
				NewHighScore_Sound.Play ();
			}
		}
	}

	/// <summary>
	/// Each branch also switches off the enemy manager of the mode that just ended.
	/// </summary>
	public void ModeChecking(){
		if (ModeChanger.instance.StoryMode) {
			StoryMode_Elements.SetActive (true);
			EndlessMode_Elements.SetActive (false);
			HandSceneEntry.Instance.EnemyAssetManager.SetActive (false);
		}else{
			StoryMode_Elements.SetActive (false);
			EndlessMode_Elements.SetActive (true);
			SetEndless_Timer ();
			HandSceneEntry.Instance.EndlessManager.SetActive (false);
		}
	}

	/// <summary>
	/// Pads minutes and seconds to two digits and truncates the seconds. For example, 3 min 7.8 s
	/// gives "03:07" and 12 min 45.2 s gives "12:45". Minutes of 100 or more print three digits.
	/// </summary>
	public void SetEndless_Timer(){
		int endless_min = HandBehaviour.Instance.minutes;
		float endless_sec = HandBehaviour.Instance.seconds;
		if (endless_min < 10 && endless_sec < 10) {
			GO_TimerText.text = "0" + endless_min + ":0" + (int)endless_sec;	
		} else if (endless_min < 10 && endless_sec >= 10) {
			GO_TimerText.text = "0" + endless_min + ":" + (int)endless_sec;
		} else if (endless_min >= 10 && endless_sec < 10) {
			GO_TimerText.text = "" + endless_min + ":0" + (int)endless_sec;
		} else if (endless_min >= 10 && endless_sec >= 10) {
			GO_TimerText.text = "" + endless_min + ":" + (int)endless_sec;
		}
	}

	public void TurnOff_NewHighScoreObj(){
		NewHighScore_OBJ.SetActive (false);
	}
}
