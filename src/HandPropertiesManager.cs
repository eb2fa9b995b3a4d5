/*
 * Keeps the hand's level, wisp experience and per-level stats, which are stored in PlayerPrefs,
 * and shows them on the menu and in-game panels. CheckForLevel_UP is the main path. It first lets
 * CheckInner_Xp_fillSteps turn saved wisps into level-ups and save the result. It then reads the
 * saved level back, looks up health, flick and punch damage in handProperties2, passes the health
 * to HandBehaviour and Events, and refreshes the in-game panel through UpdateIngame_BarValues.
 * During play, UpdateGameXP_FillBar advances the in-game bar and can raise the level, but it
 * writes nothing to PlayerPrefs itself. XP_Thresholds is indexed by the level itself, while
 * handProperties2 is indexed by level minus one, and level 0 falls back to the first entry.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class HandPropertiesManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake, so other objects can reach it from their Start methods.
	/// </summary>
	public static HandPropertiesManager Instance;

	public int HandLevel;
	public int HandUpgradeStep;
	public float currentHandHealth;
	public float currentHandDamage;
	public float currentPunchDamage;
	[Space]
	public float currentHandHealth_game;
	public float currentHandDamage_game;
	public float currentPunchDamage_game;

	float HandMaxHealth;
	float HandMaxDamage;

	public List<HandProperty> handProperties;
	public List<HandProperty2> handProperties2;

	[Space]
	public List<float> XP_Thresholds;

	[Header("Menu Hand Stats")]
	[Space]
	public Text HandHealth_Stats;
	public Text HandPunch_Stats;
	public Text HandFlick_Stats;
	public Text HandLevel_Text;
	public Text XP_Text;

	[Header("In Game Hand Stats")]
	[Space]
	public Text GameHandHealth_Stats;
	public Text GameHandPunch_Stats;
	public Text GameHandFlick_Stats;
	public Text GameHandLevel_Text;
	public Text GameXP_Text;

	[Space]
	public Image XP_FillBar;
	public Image GameXP_FillBar;

	[Header("Value_Text Animated texts")]
	[Space]
	public GameObject Ingame_LevelValueText;

	[HideInInspector]
	public int testCurrentXP;
	[HideInInspector]
	public int testCheck_Counter;
	/// <summary>
	/// Level as used by the menu texts, taken from the saved level or from CheckInner_Xp_fillSteps.
	/// </summary>
	public int check_Counter;
	int currentXP;
	int xp_Steps;

	/// <summary>
	/// In-game XP and the threshold it is compared with; UpdateIngame_BarValues must set both
	/// before UpdateGameXP_FillBar uses them.
	/// </summary>
	public int currentXP_Game;
	public float currentXP_ThresholdGame;

	int tempcurrentXP;
	int temp_CheckCounter;
	bool checkOnce;

	[Space]
	public bool GotUpgraded;
	public bool canReducePunchFill;
	public GameObject MenuHealthStat_Particle;
	public GameObject MenuHealthStat_Anim;

	public GameObject MenuPunchStat_Particle;
	public GameObject MenuFlickStat_Particle;

	void Awake () 
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 for a missing key, so level 1 is seeded once per save. OnEnable runs
		// before Start, so on a fresh save its CheckForLevel_UP call sees level 0.
		if (PlayerPrefs.GetInt ("FirstInit") == 0) 
		{
			PlayerPrefs.SetInt ("HandLevel", 1);
			PlayerPrefs.SetInt ("FirstInit", 1);
		}

		CheckForLevel_UP ();
	}

	void OnEnable()
	{
		gameObject.transform.position = Vector3.zero;
		CheckForLevel_UP ();
	}

	void Update()
	{
	}

	/// <summary>
	/// Alternate stat path using handProperties: health and flick damage scale with the saved
	/// upgrade step (factor 12 at step 3 gives 36), while punch damage is used as is. It needs a
	/// saved level of 1 or more, since it indexes level minus one.
	/// </summary>
	public void CheckForHand_UPG()
	{
		HandLevel = PlayerPrefs.GetInt ("HandLevel");
		HandUpgradeStep = PlayerPrefs.GetInt ("HandUpgradeStep");

		HandMaxDamage = handProperties [HandLevel-1].HandMaxDamage;
		HandMaxHealth = handProperties [HandLevel-1].HandMaxHealth;

		currentHandHealth = handProperties[HandLevel-1].Hand_HealthUpgradeFactor * HandUpgradeStep;
		currentHandDamage = handProperties[HandLevel-1].HandDamage_UpgFactor * HandUpgradeStep;
		currentPunchDamage = handProperties [HandLevel - 1].HandPunchDamage;

		HandBehaviour.Instance.HandHealth = currentHandHealth;
		Events._Inst.handLife = currentHandHealth;
	}

	/// <summary>
	/// Overwrites the stats without pushing health to HandBehaviour or Events and without touching
	/// any text.
	/// </summary>
	public void setHandProperties(float health, float damage, float maxHealth, float maxDamage)
	{
		currentHandHealth = health;
		currentHandDamage = damage;
		HandMaxHealth = maxHealth;
		HandMaxDamage = maxDamage;
	}

	/// <summary>
	/// CheckInner_Xp_fillSteps has to run first, because it may rewrite TotalWispsCollected and
	/// HandLevel, which are read right after it.
	/// </summary>
	public void CheckForLevel_UP()
	{
		CheckInner_Xp_fillSteps (PlayerPrefs.GetInt("TotalWispsCollected"), PlayerPrefs.GetInt("HandLevel"));
		print ("TotalWispsCollected=" +PlayerPrefs.GetInt("TotalWispsCollected"));

		currentXP = PlayerPrefs.GetInt ("TotalWispsCollected");

		check_Counter = PlayerPrefs.GetInt ("HandLevel");

		HandLevel = check_Counter;

		// Level n uses row n-1, and level 0 uses row 0, the same as level 1.
		if (check_Counter > 0) 
		{
			currentHandHealth = handProperties2[check_Counter-1].HandHealth;
			currentHandDamage = handProperties2[check_Counter-1].HandFlickDamage;
			currentPunchDamage = handProperties2[check_Counter-1].HandPunchDamage;
		}

		else 
		{
			currentHandHealth = handProperties2[check_Counter].HandHealth;
			currentHandDamage = handProperties2[check_Counter].HandFlickDamage;
			currentPunchDamage = handProperties2[check_Counter].HandPunchDamage;
		}

		HandBehaviour.Instance.HandHealth = currentHandHealth;
		Events._Inst.handLife = currentHandHealth;

		if (!GotUpgraded) 
		{
			HandHealth_Stats.text =  "       : " + currentHandHealth.ToString ();
			HandPunch_Stats.text = "     : " + currentPunchDamage.ToString();
			HandFlick_Stats.text = "    : " + currentHandDamage.ToString();
			// Level 0 is displayed as level 1.
			if (check_Counter <= 0)
				HandLevel_Text.text = "level : " + (check_Counter + 1).ToString ();
			else
				HandLevel_Text.text = "level : " + (check_Counter).ToString ();

			// The threshold is a float, so the division is done in floating point: 5 wisps against
			// a threshold of 20 give 0.25.
			XP_FillBar.fillAmount = currentXP / XP_Thresholds [check_Counter];
			XP_Text.text = "" + currentXP.ToString () + " / " + XP_Thresholds [check_Counter].ToString () + " wisps";

		}

		UpdateIngame_BarValues ();
	}


	/// <summary>
	/// Copies the live stats into the _game fields and writes the in-game texts every time, with no
	/// GotUpgraded gate. It also sets the XP and threshold that UpdateGameXP_FillBar compares.
	/// </summary>
	public void UpdateIngame_BarValues()
	{
		currentHandHealth_game = currentHandHealth;
		currentPunchDamage_game = currentPunchDamage;
		currentHandDamage_game = currentHandDamage;


		GameHandHealth_Stats.text =  "       : " + currentHandHealth.ToString();
		GameHandPunch_Stats.text = "     : " + currentPunchDamage.ToString ();
		GameHandFlick_Stats.text = "    : " + currentHandDamage.ToString ();
		if (HandLevel <= 0)
			GameHandLevel_Text.text = "level : " + (HandLevel + 1);
		else
			GameHandLevel_Text.text = "level : " + HandLevel;

		GameXP_FillBar.fillAmount = currentXP / XP_Thresholds [HandLevel];
		GameXP_Text.text = "" + currentXP.ToString () + " / " + XP_Thresholds[HandLevel].ToString() + " wisps";

		currentXP_Game = currentXP;
		currentXP_ThresholdGame = XP_Thresholds [HandLevel];
	}

	/// <summary>
	/// Example with thresholds [10, 20, 40], level 1 and 20 in-game wisps: the level becomes 2, XP
	/// resets to 0, the threshold becomes 40, and flick and punch damage come from
	/// handProperties2[1]. Health is left unchanged.
	/// </summary>
	public void UpdateGameXP_FillBar()
	{
		// At the top level the bar only fills.
		if (currentXP_Game < currentXP_ThresholdGame || HandLevel >= XP_Thresholds.Count - 1) 
		{
			GameXP_FillBar.fillAmount = (currentXP_Game / currentXP_ThresholdGame);
			GameXP_Text.text = string.Empty+currentXP_Game+" / "+currentXP_ThresholdGame+ " wisps";

		} 
		else
		{
			Ingame_LevelValueText.SetActive (true);
			HandLevel++;

			if(canReducePunchFill)
			RageManager.Instance.ReducePunch_FillTime();

			// Both are zeroed because UpdateIngame_BarValues copies currentXP back into
			// currentXP_Game. Wisps above the threshold are not kept.
			currentXP_Game = 0;
			currentXP = 0;

			// This branch runs only when the old level was below Count-1, so the raised level is
			// still a valid index.
			currentXP_ThresholdGame = XP_Thresholds [HandLevel];

			if(HandLevel > 0)
			{
				currentHandDamage = handProperties2[HandLevel-1].HandFlickDamage;
				currentPunchDamage = handProperties2[HandLevel-1].HandPunchDamage;
			}
			else
			{
				currentHandDamage = handProperties2[HandLevel].HandFlickDamage;
				currentPunchDamage = handProperties2[HandLevel].HandPunchDamage;
			}


			GameXP_FillBar.fillAmount = 0;
			UpdateIngame_BarValues ();

		}
	}

	/// <summary>
	/// Converts saved wisps into level-ups. Example with thresholds [10, 20, 40], level 1 and 25
	/// wisps: 25 &gt;= 20, so 5 wisps remain at level 2; since 2 is the last index, the loop stops
	/// there. The leftover wisps and the level are saved even when no threshold is crossed, in
	/// which case the inputs are written back unchanged.
	/// </summary>
	public void CheckInner_Xp_fillSteps(int crrentxp, int crrentCheckCounter)
	{
		print("crrentxp="+crrentxp);

		tempcurrentXP = crrentxp;
		temp_CheckCounter = crrentCheckCounter;

		if (tempcurrentXP >= XP_Thresholds [temp_CheckCounter]) 
		{
			// The "> 0" test ends the loop when XP is 0, so a zero threshold cannot make it spin
			// forever; the top level, the last threshold's index, is not passed.
			while (temp_CheckCounter < XP_Thresholds.Count - 1 && tempcurrentXP >= XP_Thresholds [temp_CheckCounter] && tempcurrentXP > 0)
			{
				tempcurrentXP = tempcurrentXP - (int)XP_Thresholds [temp_CheckCounter];
				print ("tempcurrentXP=" +tempcurrentXP);

				temp_CheckCounter++;

				xp_Steps++;
			}

			// The loop results are mirrored into the hidden test fields and into the live fields
			// read by the menu.
			testCurrentXP = tempcurrentXP;
			currentXP = tempcurrentXP;
			testCheck_Counter = temp_CheckCounter;
			check_Counter = temp_CheckCounter;
			GotUpgraded = true;
		}

		PlayerPrefs.SetInt ("TotalWispsCollected", tempcurrentXP);
		PlayerPrefs.SetInt ("HandLevel", temp_CheckCounter);
		// The wisp and kill counters are refreshed only if that manager exists in the scene.
		if (WispNKills_Mgr.Instance != null) 
		{
			WispNKills_Mgr.Instance.UpdateWisps ();
			WispNKills_Mgr.Instance.UpdateKills ();
		}

	}
		

	/// <summary>
	/// Redraws the menu level and bar with the same formulas as CheckForLevel_UP, but without its
	/// GotUpgraded gate.
	/// </summary>
	public void Update_Level_Menu ()
	{
		if (check_Counter <= 0)
			HandLevel_Text.text = "level : " + (check_Counter + 1).ToString ();
		else
			HandLevel_Text.text = "level : " + (check_Counter).ToString ();

		XP_FillBar.fillAmount = currentXP / XP_Thresholds [check_Counter];
		XP_Text.text = ""+currentXP.ToString()+" / "+XP_Thresholds [check_Counter].ToString() + " wisps";
	}

	/// <summary>
	/// Each of these menu refreshes writes a single stat and turns on its own effect objects.
	/// </summary>
	public void Update_HealthStats_Menu()
	{
		HandHealth_Stats.text = "       : "+currentHandHealth.ToString ();
		MenuHealthStat_Anim.SetActive(true);
		MenuHealthStat_Particle.SetActive(true);
	}

	public void Update_FlickStats_Menu()
	{
		HandFlick_Stats.text = "    : "+currentHandDamage.ToString ();
		MenuFlickStat_Particle.SetActive(true);
	}

	public void Update_PunchStats_Menu()
	{
		HandPunch_Stats.text = "     : "+currentPunchDamage.ToString ();
		MenuPunchStat_Particle.SetActive(true);
	}

}

/// <summary>
/// One row per level, read at index level minus one by CheckForLevel_UP and UpdateGameXP_FillBar.
/// </summary>
[System.Serializable]
public class HandProperty2
{
	[Header("Hand Properties")]
	[Space]
	public float HandHealth;

	[Space]
	public float HandFlickDamage;
	[Space]
	public float HandPunchDamage;
}

/// <summary>
/// Rows for CheckForHand_UPG, read at index level minus one. Only max health, max damage, the two
/// upgrade factors and punch damage are read in this class.
/// </summary>
[System.Serializable]
public class HandProperty
{
	[Header("Hand Properties")]
	[Header("Hand Health")]
	public float HandMinHealth;
	public float HandMaxHealth;
	public float Hand_HealthUpgradeFactor;

	[Header("Hand Damage")]
	public float HandMinDamage;
	public float HandMaxDamage;
	public float HandDamage_UpgFactor;

	[Header("Hand Defense")]
	public float HandMinDefense;
	public float HandMaxDefense;
	public float HandDefense_UpgFactor;

	[Header("Hand Punch")]
	public float HandPunchDamage;
}
