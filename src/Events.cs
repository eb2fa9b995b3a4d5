using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Events : MonoBehaviour {

	public static Events _Inst;

	public bool GameOverB;					// to check if Game Over happened or not

	public Animator anim;
	
	public List<Enemy_Behaviour> EnemyClassList;		// list of enemies that have gone through Trigger Collider
	Enemy_Behaviour detectedEnemy;

	public Text ShieldCheatText;
	public int YourScore;					// Count Kills

	public Image LifeBarImage;
	public Image PowerUpImage;

	public GameObject PunchButton;
	public Text LifeText;
	public float handLife;
	public GameObject GameOverGO;

	float PowerPunchF;

	public GameObject SurpriseGO;
	public Vector3 scale;
	public  List<GameObject> SpawnedEnemyList;

	public List<FireBall> BossFireBalls;
	public List<FireBallEnemy_Scr> FireBallEnemies;

	public float DistatanceForPunch;
	public float ForcePowerTime;
	public float shieldTime;
	public float levitationTime;

	public bool IsShieldOn = false;

	public int defaultWidth = 800; 
	public int defaultHeight = 480;

	public AudioSource DeathSound;
	public AudioSource Enemy_HitSound;
	public AudioSource HandWisp_CollectionSound;
	public AudioSource HandShield_Sound;
	public AudioSource HandDeath_Sound;

	public Animator CameraAnim;

	public Animator GameOver_anim;

	public Animator bloodSplatter_Anim;

	public GameObject PunchParticle;

	public GameObject HandFireballTarget;								// target of Hand Fireball
	public GameObject FireBallEnemyTarget;								// target of Normal Enemy Fireball and Boss Fireball

	[Range(0,255)]
	public float MinAlpha;												// 154 default value for Blur.
	[Range(0,255)]
	public float MaxAlpha;												// 231 default value for Blur.

	public bool punchGoingOn;												// check if Punch Animation has to activate or desactivate
	public bool levitateGoingOn;											// check if Levitation Animation has to activate or desactivate

	public bool startEnemyPunchBack;										// check if Punch animation is over so to provide back punch
	public bool startEnemyLevitate;											// check if Levitate animation is over so to provide Levitation now

	public int WispCount;													// Count of Wisps
	public Text WispCount_Text;												// Text for Wisps count
	public Text Score_Text;													// Text for Kills Score

	public int currentHit_Event;
	public List<float> HitBackEvents;

	float initHandLife;
	public float handlifEvent_Precent;

	 public bool isInGameTutorial;

	public bool isEndless;
	public bool isStory;

	public GameObject ContinuePanel;							// Panel to continue the game or to quit, will appear at GameOver.

	public int tempWisps;										// will be used to reset wisps when Revived
	public int tempKills;										// will be used to reset Kills when Revived
	public int inGame_Wisps;									// to check total wisps collected while game , to be added at gameOver

	[Header("For Debugging")]
	public Text Difficulty_Text;
	public Text EnemyNumber_Text;

	public GameObject BossEntry_Particle;
	public GameObject BossFight_Text;

	public bool ContinuingGame;


	// Execute only once at very first initialization
	void Start () {
		EnemyClassList = new List<Enemy_Behaviour> ();
		SpawnedEnemyList = new List<GameObject> ();
	}

	void Awake()
	{
		_Inst = this;
		GameOverB = false;
	}

	// Execute on Hand Enabled each time.
	void OnEnable()
	{
		// A continue keeps the endless timer running; the flag is consumed here so only the next
		// enable after a continue skips the reset.
		if (!ContinuingGame) {
			HandBehaviour.Instance.ResetEndless_Timer ();
		} else {
			ContinuingGame = false;
		}

		CheckForTutorial_Cond ();
		// Life is reloaded on every enable, which is why restart paths toggle this object off and
		// on.
		handLife = HandBehaviour.Instance.HandHealth;
		initHandLife = handLife;
		LifeBarImage.fillAmount = 1;
		GameOverB = false;
		// Counts are restored from the temp values saved at game over, so a continue keeps earlier
		// wisps and kills.
		WispCount = tempWisps;
		YourScore = tempKills;
		WispCount_Text.text = "" + WispCount;
		Score_Text.text = "" + YourScore;
		startEnemyPunchBack = false;
		punchGoingOn = false;
		currentHit_Event = 0;
		// GameOverB was just cleared, so this only checks whether the continue panel is still
		// open.
		if (!GameOverB && ContinuePanel.activeInHierarchy) {
			ContinuePanel.SetActive (false);
			MenuAnim.Instance.enableIngame_UI ();
		}
	}

	void Update()
	{
		// Adds 5 life per frame while F is held and life is below max; it can overshoot max by up
		// to 4.
		if (Input.GetKey (KeyCode.F) && handLife < HandBehaviour.Instance.HandHealth)			// Cheat fill life
		{
			handLife += 5;
			LifeBarImage.fillAmount = handLife / HandBehaviour.Instance.HandHealth;
		}


	}

	/*********************************************************************************************************/
	public void detect_Collision()												// when Enemy collides with Trigger Collider
	{
		// Flicks only the oldest entry in each list per call, so three queued enemies need three
		// flicks.
		Sounds_Manager.Instance.PlayFlick ();
		if (EnemyClassList.Count > 0) {
			PlayEnemyHitSound ();
			EnemyClassList [0].ThrowAway ();
			EnemyClassList [0].Generate_HitBack_Particle ();
			PlayEnemyDeathSound ();
			EnemyClassList.RemoveAt (0);
		}

        if (BossFireBalls.Count > 0)
        {
            BossFireBalls [0].FlickFireBall ();
			BossFireBalls.RemoveAt (0);
		}

		if (FireBallEnemies.Count > 0) {
			FireBallEnemies [0].FlickFireBall ();
			FireBallEnemies.RemoveAt (0);
		}

		if (isInGameTutorial && HandSceneEntry.Instance.isInsideGamePlay && PlayerPrefs.GetInt("FlickTutorial") == 0) {
			InGameTutorial.Instance.FlickTutorial_Done ();
		}
    }
	/*********************************************************************************************************/



	public void GameOver()
	{
		// Guard makes GameOver run once; DoDamageToHand can reach zero again before the hand is
		// disabled.
		if (!GameOverB)
        {
            GameOver_Anim();
            anim.SetBool("Death", true);
			if (Sounds_Manager.Instance.sfxVal == 1 && !HandDeath_Sound.isPlaying) {
				HandDeath_Sound.Play ();
			}
			GameOverB = true;

        }

    }


    /*********************************************************************************************************/

    void OnTriggerEnter2D(Collider2D col)													// When In trigger with enemy
	{
		// The same enemy can enter repeatedly; Contains keeps one entry per enemy.
		if (col.gameObject.tag == "Enemy") {
			detectedEnemy = col.gameObject.GetComponent<Enemy_Behaviour> ();
			if (!EnemyClassList.Contains (detectedEnemy)) {
				EnemyClassList.Add (detectedEnemy);
			}
		}
	}
	/*********************************************************************************************************/
	void OnTriggerExit2D(Collider2D col)													// When out of trigger with enemy
	{
		if (col.gameObject.tag == "Enemy") {
			EnemyClassList.Remove (col.gameObject.GetComponent<Enemy_Behaviour> ());
		}
        // Fireballs are only removed here, never added, so BossFireBalls must be filled elsewhere.
        if (col.gameObject.tag == "FireBall")
        {
            BossFireBalls.Remove(col.gameObject.GetComponent<FireBall>());
        }
    }
	/*********************************************************************************************************/
	public void Move_Hand()																	// Start Hand Movement
	{
		// Skips re-triggering Start while the movement state is already playing.
		if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("PlayerHand_Anim")) {
			anim.SetBool ("Start", true);
		}
	}
	/*********************************************************************************************************/
	public void Stop_Moving_Hand()															// Stop Hand Movement
	{
		anim.SetBool ("Start", false);
	}
	/*********************************************************************************************************/
	public void DoDamageToHand(float DamageDone)											// be used to do damage to hand
	{
		if (!GameOverB) {
			// Life is clamped at zero and GameOver fires once life reaches 0 or below, e.g. 10
			// life minus 15 damage gives 0 and game over.
			handLife -= DamageDone;

			if (handLife > 0) {
			} else {
				handLife = 0;
				GameOver ();
			}
			LifeBarImage.fillAmount = handLife / HandBehaviour.Instance.HandHealth;


			PlayHand_Hitback ();
		}
		// Any hit clears the power meter, even after game over.
		PunchButtonf (false);
	}
	/*********************************************************************************************************/
	public void AddHealthToHand(float health)												// Be used to Increase life of hand
	{
		// Health is capped by a check against 100, not HandHealth, and can exceed 100 on the last
		// add, e.g. 95 + 10 = 105.
		if (!GameOverB && handLife < 100) {
			handLife += health;
			// Alpha fades toward zero as life rises; at 50 life and MaxAlpha 231 it is 0.5 * 231 /
			// 255, about 0.45.
			float alpha = (1 - (handLife / 100)) * MaxAlpha / 255;
			LifeBarImage.color = new Color (0, 0, 0, alpha);
			LifeText.text = "" + handLife;
		}
    }
	/*********************************************************************************************************/
	public void AddToPower(float AddPower)													// Increase Energy fill
	{
		PowerPunchF += AddPower;
		// Power clamps to 100, and the punch button appears only when the meter is full; without
		// PowerUpImage the value is not clamped.
		if (PowerPunchF < 100) {
			if (PowerUpImage != null) {
				PowerUpImage.fillAmount = PowerPunchF / 100;
			}
		} else {
			if (PowerUpImage != null) {
				PowerUpImage.fillAmount = 1;
				PowerPunchF = 100;
				PunchButton.SetActive (true);
			}
		}
	}
	/*********************************************************************************************************/
	public void GameStarted()
	{
		anim.SetBool ("GamePlayStarted", true);
	}

	/*********************************************************************************************************/
	public void GameOver_Anim()																	// Animation to Apear when on Game over
	{
		StartCoroutine (SetGameOver_Anim ());
	}
	IEnumerator SetGameOver_Anim()																// setting fade appear
	{
		// The two-second wait lets the death animation play before the continue panel shows.
		yield return new WaitForSeconds (2f);
		MenuAnim.Instance.disableIngame_UI ();
		ContinuePanel.SetActive (true);
		// Adds this run's wisps to the saved total, then clears them, so that a later game over adds
		// only the wisps gathered since.
		PlayerPrefs.SetInt ("TotalWispsCollected", PlayerPrefs.GetInt("TotalWispsCollected") + inGame_Wisps);
		inGame_Wisps = 0;
		WispNKills_Mgr.Instance.UpdateWisps ();

		HandPropertiesManager.Instance.CheckForLevel_UP ();

		// Saved before the hand is disabled so OnEnable can restore the counts on continue.
		AssignTempKills ();

		HandDeath_Disable ();
	}

	public float GetRage()
	{
		return PowerPunchF;
	}
	/*********************************************************************************************************/
	#region Shield Events
	public void ShieldAnimOn()																	// Shield Button
	{
		activateShield ();
		anim.SetBool ("Shield", true);
	}
	IEnumerator manualShieldOff()
	{
		yield return new WaitForSeconds (0.5f);
		anim.SetBool ("Shield", false);
	}
	public void ShieldAnimOff()
	{
		anim.SetBool ("Shield", false);
		ParticleSystem_Handler.Instance.HandShield.gameObject.SetActive (false);
	}

	public void activateShield()
	{
		IsShieldOn = true;
		if (!HandShield_Sound.isPlaying) {
			HandShield_Sound.Play ();
		}
		ParticleSystem_Handler.Instance.HandShield.gameObject.SetActive (true);
		// Using the shield spends the whole power meter.
		PowerPunchF = 0;
		StartCoroutine (deactivateShield ());
	}
	IEnumerator deactivateShield()
	{
		yield return new WaitForSeconds (shieldTime);
		ParticleSystem_Handler.Instance.HandShield.gameObject.SetActive (false);
		IsShieldOn = false;
		print ("SHIELD DEACTIVATED");
	}
	#endregion
	/*********************************************************************************************************/
	#region Punch Action Events
	public void PunchAnimOn()																	// Punch Button
	{
		anim.SetBool("Punch", true);
		if (!isInGameTutorial) {
			RageManager.Instance.Resetbuttons ();
		}
		punchGoingOn = true;
	}
	public void PunchAnimOff()
	{
		anim.SetBool("Punch", false);
		punchGoingOn = false;
		startEnemyPunchBack = false;
	}
	public void Punch()
	{
		startPunch ();
	}

	public void PunchButtonf(bool DoIt)															// To Manipulate Punch action
	{
		if (DoIt) {
			startPunch ();
		}
		PowerPunchF = 0;
	}
	void startPunch()
	{
		startEnemyPunchBack = true;

		if (Sounds_Manager.Instance.sfxVal == 1) {
			Sounds_Manager.Instance.PlayPunch_Sound ();
		}
		VerticalCamShake ();

		PunchParticle.SetActive (true);
	}
	#endregion
	/*********************************************************************************************************/
	#region HandHit Back Events
	public void PlayHand_Hitback()																// Called when Hand takes damage
	{
		// Threshold life for the next hit reaction; with 100 initial life and an event value of 25
		// it is 75.
		handlifEvent_Precent = initHandLife - initHandLife * HitBackEvents [currentHit_Event] / 100;

		if (handLife <= handlifEvent_Precent)
		{
			anim.SetBool("Hit", true);
			anim.SetBool ("Flick", false);
			BloodSplatter_Scr.Instance.turnOn_Splatter ();

			// The index stops at the last event, so later hits keep checking the final threshold;
			// an empty HitBackEvents throws.
			if(currentHit_Event < (HitBackEvents.Count-1))
			{
				currentHit_Event += 1;
			}
		}
	}
	public void BossEntry_HandHit()
	{
		anim.SetBool ("Hit", true);
	}

	public void Reset_HandHitBack()																// Hand Hitback Ends called from Animation Event
	{
		anim.SetBool("Hit", false);
	}
	#endregion
	/*********************************************************************************************************/
	#region Levitation Events
	public void LevitateAnimOn()																// Levitation Button
	{
		levitateGoingOn = true;
		anim.SetBool("Levitate", true);
		RageManager.Instance.Resetbuttons ();
	}
	public void LevitateAnimOff()																// Levitation Event Ended
	{
		levitateGoingOn = false;
		anim.SetBool("Levitate", false);
	}

	public void startToLevitate()																// Called from Animation Event
	{
		startEnemyLevitate = true;
	}
	public void StopLevitate()																	// Called from Animation Event
	{
		startEnemyLevitate = false;
	}
	#endregion
	/*********************************************************************************************************/
	public void SHield_Cheat()																	// Used for cheat Codes
	{
		if (!IsShieldOn) {
			IsShieldOn = true;
			ShieldCheatText.text = "Shield = ON";
		} else {
			IsShieldOn = false;
			ShieldCheatText.text = "Shield = OFF";
		}
	}
	public void PlayEnemyHitSound()																// Called in Detection (When Enemy collides with Trigger)
	{
		if (Sounds_Manager.Instance.sfxVal == 1) {
			Enemy_HitSound.Play ();
		}
	}
	/*********************************************************************************************************/
	public void PlayEnemyDeathSound()															// Called at Detection
	{
		StartCoroutine (waitforEnemyDeathSound ());
	}
	IEnumerator waitforEnemyDeathSound()
	{
		yield return new WaitForSeconds (0.2f);
		if (Sounds_Manager.Instance.sfxVal == 1) {
			DeathSound.Play ();
		}
	}
	/*********************************************************************************************************/
	#region Screen Shake
	// called at start of Punch Animation
	public void VerticalCamShake()																// Also Called from Stun Ball
	{
		if (CameraAnim != null) {
			CameraAnim.SetInteger("Shake_State", 2);			
		}
	}
	public void HorizontalCamShake()
	{
		if (CameraAnim != null) {
			CameraAnim.SetInteger("Shake_State", 1);			
		}
	}
	#endregion
	/*********************************************************************************************************/
	public void AddWisp()																		// Called when Wisp Collides with Trigger
	{
		WispCount += 1;
		inGame_Wisps += 1;
		HandPropertiesManager.Instance.currentXP_Game += 1;
		if (!HandWisp_CollectionSound.isPlaying && Sounds_Manager.Instance.sfxVal == 1) {
			HandWisp_CollectionSound.Play ();
		}
		WispCount_Text.text = "" + WispCount;
		HandPropertiesManager.Instance.UpdateGameXP_FillBar ();

	}
	/*********************************************************************************************************/
	public void AddScore()																		// Calledafter Wisp adds, for Kills Incremendded
	{
		YourScore += 1;
		Score_Text.text = "" + YourScore;
		OnScreenTexts_MGR.Instance.checkForKillsText ();
	}

	/*********************************************************************************************************/

	public void AddEnemyTo_List(Enemy_Behaviour enemyClass)										// To add to EnemyClass List
	{
		if (!EnemyClassList.Contains(enemyClass)) {
			EnemyClassList.Add (enemyClass);
		}
	}
	public void RemoveFromEnemy_List(Enemy_Behaviour enemyClass)								// To remove from EnemyClass List
	{
		if (EnemyClassList.Contains(enemyClass)) {
			EnemyClassList.Remove (enemyClass);
		}
	}
	/*********************************************************************************************************/
	public void Continue_ClearScreen()															//when user continues after Game Over
	{
		// Objects are deactivated rather than destroyed so pools can reuse them.
		if (SpawnedEnemyList.Count > 0) {
			for (int i = 0; i < SpawnedEnemyList.Count; i++) {
                SpawnedEnemyList[i].SetActive(false);
            }
            SpawnedEnemyList.Clear();
        }
    }
	public void EndlessContinue_ClearScreen()
	{
		if (SpawnedEnemyList.Count > 0) {
			for (int i = 0; i < SpawnedEnemyList.Count; i++) {
                SpawnedEnemyList[i].SetActive(false);
            }
            SpawnedEnemyList.Clear();
        }
		if (Endless_Manager.Instance != null) {
			Endless_Manager.Instance.gameObject.SetActive (true);
		}

		// Off then on reruns OnDisable and OnEnable to reset life, counts and flags.
		this.gameObject.SetActive (false);
		this.gameObject.SetActive (true);
		HandSceneEntry.Instance.alreadyInScene = false;
		HandSceneEntry.Instance.gameCamReady = true;
    }
	public void Home_ClearReset()																// When Player goes back to main store
	{
		HandPropertiesManager.Instance.canReducePunchFill = false;
		RageManager.Instance.totalFill_time = 10;
		Sounds_Manager.Instance.PlayMenuBG ();
		AdmobAds.instance.HideBanner ();
		HandSceneEntry.Instance.isInsideGamePlay = false;

        if (SpawnedEnemyList.Count > 0)
        {
            for (int i = 0; i < SpawnedEnemyList.Count; i++)
            {
                SpawnedEnemyList[i].SetActive(false);
            }
            SpawnedEnemyList.Clear();
        }

		// Left disabled here; the hand is re-enabled when a new game starts.
		this.gameObject.SetActive (false);

		HandSceneEntry.Instance.stopCoroutine ();

		if (EnemyAssetManager.Instance != null) {
			EnemyAssetManager.Instance.gameObject.SetActive (false);
		}
	}
	public void Endless_Home_ClearReset() 														// For Endless Mode, Clear Enemy list, Set Game for next Game Start
	{
		HandPropertiesManager.Instance.canReducePunchFill = false;
		RageManager.Instance.totalFill_time = 10;
		if (SpawnedEnemyList.Count > 0)
		{
			for (int i = 0; i < SpawnedEnemyList.Count; i++)
			{
				SpawnedEnemyList[i].SetActive(false);
			}
			SpawnedEnemyList.Clear();
		}

		this.gameObject.SetActive (false);
		this.gameObject.SetActive (true);

		HandSceneEntry.Instance.alreadyInScene = false;
		HandSceneEntry.Instance.gameCamReady = true;

		HandBehaviour.Instance.startTimer = false;
		HandBehaviour.Instance.ResetEndless_Timer ();
		GameOver_Events.Instance.TurnOff_NewHighScoreObj ();

		if (Endless_Manager.Instance != null) 
		{
			Endless_Manager.Instance.gameObject.SetActive (false);
		}
	}
	public void Restart_Level()																	// Will be used while Hand is still alive, respawn the enemies, rest the environment without hand spawning again.
	{
		HandPropertiesManager.Instance.canReducePunchFill = false;
		RageManager.Instance.totalFill_time = 10;
		if (SpawnedEnemyList.Count > 0)
		{
			for (int i = 0; i < SpawnedEnemyList.Count; i++)
			{
				SpawnedEnemyList[i].SetActive(false);
			}
			SpawnedEnemyList.Clear();
		}
		if (EnemyAssetManager.Instance != null) {
			// Toggling re-runs the manager's enable logic so enemies respawn.
			EnemyAssetManager.Instance.gameObject.SetActive (false);
			EnemyAssetManager.Instance.gameObject.SetActive (true);
		}


		this.gameObject.SetActive (false);
		this.gameObject.SetActive (true);
	}

	public void GO_StoryRestart_Level()
	{
		// clear all the enemies.
		if (SpawnedEnemyList.Count > 0) {
			for (int i = 0; i < SpawnedEnemyList.Count; i++) {
				SpawnedEnemyList [i].SetActive (false);
			}
			SpawnedEnemyList.Clear ();
		}
	}
	public void Endless_Restart_Level()															// Clear Enemy list, set Game for next start.
	{
		if (SpawnedEnemyList.Count > 0) {
			for (int i = 0; i < SpawnedEnemyList.Count; i++) {
				SpawnedEnemyList [i].SetActive (false);
			}
			SpawnedEnemyList.Clear ();
		}

		if (Endless_Manager.Instance != null) {
			Endless_Manager.Instance.gameObject.SetActive (false);
			Endless_Manager.Instance.gameObject.SetActive (true);
		}

		this.gameObject.SetActive (false);
		this.gameObject.SetActive (true);

		HandSceneEntry.Instance.alreadyInScene = false;
		HandSceneEntry.Instance.gameCamReady = true;
	}
	public void Boss_EnemyDeath_Clear()
	{
		if (SpawnedEnemyList.Count > 0) {
			for (int i = 0; i < SpawnedEnemyList.Count; i++) {

					// Enemies with Enemy_Behaviour die through BossEnemyDeath; other spawned
					// objects are only hidden.
					if (SpawnedEnemyList[i].GetComponent<Enemy_Behaviour> () != null) {
						SpawnedEnemyList[i].GetComponent<Enemy_Behaviour> ().BossEnemyDeath ();	
					}
					else{
						SpawnedEnemyList[i].SetActive(false);
					}

			}
			SpawnedEnemyList.Clear ();
		}
		EnemyAssetManager.Instance.BossDeathDiffChange ();

	}
	public void CheckForTutorial_Cond()
	{
		// A missing key reads as 0, so a fresh install starts with the tutorial on.
		if (PlayerPrefs.GetInt ("InGameTutorial") == 0) {
			isInGameTutorial = true;
		} else {
			isInGameTutorial = false;
		}
	}
	public void ContinueReset_HandLife()														// reset hand life while continuing the game
	{
		// Only the value is reset; the life bar fill is reset in OnEnable.
		handLife = HandPropertiesManager.Instance.currentHandHealth;
		HandSceneEntry.Instance.startGameplay = true;
	}
	public void HandDeath_Disable()
	{
		// Disabling the hand triggers OnEnable on the next start, which restores life and counts.
		this.gameObject.SetActive (false);
		HandSceneEntry.Instance.alreadyInScene = false;
	}
	public void PauseRestart_Game()																// Ingame UI Pause Restart Big Button
	{
		HandPropertiesManager.Instance.canReducePunchFill = false;
		RageManager.Instance.totalFill_time = 10;

		if (ModeChanger.instance.StoryMode) {
			Restart_Level ();
		} else {
			Endless_Restart_Level ();
		}
		MenuAnim.Instance.GameCameraReady();
		ContinueReset_HandLife ();
		MenuAnim.Instance.PauseDisable ();
		MenuAnim.Instance.enableIngame_UI ();
		MenuAnim.Instance.CheckStartGame_Cond ();
	}
	public void GORestart_Game()																// PlAyer pressing Restart on Game Over
	{
		HandPropertiesManager.Instance.canReducePunchFill = false;
		RageManager.Instance.totalFill_time = 10;

		AdmobAds.instance.HideBanner ();

		// Story restart after game over only clears enemies, since the hand is already disabled
		// and is re-enabled later.
		if (ModeChanger.instance.StoryMode) {
			GO_StoryRestart_Level ();
		} else {
			Endless_Restart_Level ();
		}
		MenuAnim.Instance.GameCameraReady ();
		MenuAnim.Instance.energyBarDOWN ();
		ContinueReset_HandLife ();

		MenuAnim.Instance.GameOver_Restart ();

		MenuAnim.Instance.enableIngame_UI ();
		MenuAnim.Instance.CheckStartGame_Cond ();
	}
	public void GO_EndlessRestart_Game()														// After Restart Method, for Endless Mode Only
	{
		Endless_Restart_Level ();
		MenuAnim.Instance.GameCameraReady ();
		MenuAnim.Instance.energyBarDOWN ();
		ContinueReset_HandLife ();
		MenuAnim.Instance.GameOver_Restart ();
		MenuAnim.Instance.enableIngame_UI ();
		MenuAnim.Instance.CheckStartGame_Cond ();
	}

	public void AssignTempKills()										// first assign kills and wisps variable to temp so that game restart wont neccesarily reset them
	{
		tempKills = YourScore;
		tempWisps = WispCount;
	}

	public void ResetTempKills()										// reset kills and wisps 
	{
		inGame_Wisps = 0;
		tempKills = 0;
		tempWisps = 0;
		WispCount = 0;
		YourScore = 0;
		// Counts are shown from the temp values, which were just set to zero.
		WispCount_Text.text = "" + tempWisps;
		Score_Text.text =  "" + tempKills;
		LifeBarImage.fillAmount = 1;
	}

	public void ResetTempWisps_Only()									// reset wisps
	{
		tempWisps = 0;
		WispCount_Text.text = "" + tempWisps;
	}
}
