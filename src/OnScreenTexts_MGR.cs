/*
 * Reacts to the current score with kill-streak text and voice clips, and unlocks kill achievements
 * once each. checkForKillsText compares the score with Kills, whose entries line up by index with
 * KillVoices, and then runs the achievement check.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class OnScreenTexts_MGR : MonoBehaviour {

	public static OnScreenTexts_MGR Instance;

	public List<string> KillStreak_Texts;
	public List<string> AchievementIds;
	public List<int> Kills;
	public List<int> AchievementKills;
	public List<AudioClip> KillVoices;

	public Animator KillTextAnim;

	AudioSource AudSource;
	
	void Start(){
		Instance = this;
		AudSource = GetComponent<AudioSource> ();

	}

	public void checkForKillsText(){
		for (int i = 0; i < Kills.Count; i++) {
			if (Events._Inst.YourScore == Kills [i]) {
				KillTextAnim.SetBool ("Start", true);
				AudSource.PlayOneShot (KillVoices [i]);
			}
		}
		checkForAchievements();
	}

	public void checkForAchievements(){
		for (int i = 0; i < AchievementKills.Count; i++) {
			// A score of 50 that is in the list checks the key "Achievement50kills"; once it is
			// set to 1, that achievement is never unlocked again.
			if ((Events._Inst.YourScore == AchievementKills [i] && PlayerPrefs.GetInt("Achievement"+AchievementKills[i]+"kills")==0) ) {
				print ("Achievement" + AchievementKills [i] + "kills Unlocked");
				// AchievementIds may be shorter than AchievementKills; entries without an id are
				// still marked in PlayerPrefs.
				if (i < AchievementIds.Count) {
					GPG_Services.Instance.UnlockAchievement (AchievementIds [i]);	// Unlocking Achievements in GooglePlay
				}
				PlayerPrefs.SetInt ("Achievement" + AchievementKills [i] + "kills", 1);
				print ("Achievement" + AchievementKills [i]);
			}
		}
	}

	

	public void playBossDefeat_TextNVoice(){
		KillTextAnim.SetBool ("Start", true);	
		// Uses the last clip, so KillVoices must not be empty.
		AudSource.PlayOneShot (KillVoices [KillVoices.Count-1]);
	}

	public void resetAnimator(){
		// Clears the flag so the kill text can be started again.
		KillTextAnim.SetBool ("Start", false);
	}
}
