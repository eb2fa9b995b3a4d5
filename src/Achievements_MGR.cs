using UnityEngine;
using System.Collections.Generic;

public class Achievements_MGR : MonoBehaviour {

	public static Achievements_MGR Instance;

	public List<int> AchievementKills;
	public List<string> AchievementIds;

	void Awake () {
		Instance = this;
	}

	public void Check_Kills_AchievementCondition (int totalKills, int gameKills) {
		for (int i = 0; i < AchievementKills.Count; i++) {
			// Unlocked in the game whose kills take the total from below the count to it or above,
			// so once only.
			if (totalKills - gameKills < AchievementKills [i] && totalKills >= AchievementKills [i]) {
				GPG_Services.Instance.UnlockAchievement (AchievementIds [i]);
			}
		}
	}
}
