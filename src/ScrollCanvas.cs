using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ScrollCanvas : MonoBehaviour {

	[Header("Cards locked until the story reaches them")]
	public bool DarkAuraLocked;
	public bool SkellyLocked;
	public bool CrystalDrakeLocked;
	public bool WalkerLocked;
	public bool BitchLocked;
	public bool DeathLocked;

	[Header("Card videos watched")]
	public bool v1;
	public bool v2;
	public bool v3;
	public bool v4;
	public bool v5;
	public bool v6;
	public bool v7;
	public bool v8;
	public bool v9;
	public bool v10;

	[Header("Card slots")]
	public List<GameObject> Locks;
	public List<GameObject> Bio;
	public List<Text> CardInformation;
	public List<Text> CardStories;
	public List<GameObject> Ability;
	public List<GameObject> CardVideoButtons;

	void Update () {
		// "UnlockedEnemies" is the highest story tier reached; tier 2 brings the Dark Aura and each
		// later tier the next card, up to Death at tier 7.
		int tierReached = PlayerPrefs.GetInt ("UnlockedEnemies");
		DarkAuraLocked = tierReached < 2;
		SkellyLocked = tierReached < 3;
		CrystalDrakeLocked = tierReached < 4;
		WalkerLocked = tierReached < 5;
		BitchLocked = tierReached < 6;
		DeathLocked = tierReached < 7;
	}
}
