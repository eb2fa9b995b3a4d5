/*
 * Brings the hand into the scene and starts a round in story or endless mode. Start arms
 * gameCamReady. On the next Update the hand is placed at the pre-entry x, a rewarded video is
 * requested and the timer mode is set, and later frames slide the hand toward HandEntry_Pos. If it
 * arrives in story mode with startGameplay set, StartGamePlay enables the enemy or tutorial
 * manager after one second. Menu code comes in through startDirect_Gameplay or StartEndless_Mode,
 * which go through the tutorial while Events reports one pending and resume via Set_Tutorial_Done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HandSceneEntry : MonoBehaviour 
{
	public GameObject HandPreEntry_Pos;
	public GameObject HandEntry_Pos;
	public GameObject Story_Canvas;
	public GameObject Cam_Parent;
	public GameObject AdMobAds;

	/// <summary>
	/// One-shot trigger that the next Update consumes; set in Start and by Speech_Text.
	/// </summary>
	public bool gameCamReady;
	bool moveHandInside;
	bool resetHand;
	/// <summary>
	/// Slide speed in world units per second.
	/// </summary>
	public float HandEntryspeed;
	public GameObject HandObj;

	[Header("Play Mode Managers")]
	public GameObject EnemyAssetManager;
	public GameObject EndlessManager;
	public GameObject IngameTutorialManager;

	/// <summary>
	/// Assigned in Start rather than Awake, so it is null to callers that run before this object's
	/// Start.
	/// </summary>
	public static HandSceneEntry Instance; 

	Coroutine GameplayStart_Coroutine;

	[Space]
	public Text continueTimer_Text;
	public bool startContinuePrint;
	public float continueTimer;

	public bool startGameplay;
	/// <summary>
	/// Once true, a later gameCamReady trigger skips the slide and clears startGameplay instead.
	/// </summary>
	public bool alreadyInScene;
	public bool isInsideGamePlay;

	[Space]
	public GameObject Alert_Gameobj;

	[Space]
	[Header("Tutorial Elements")]
	public GameObject TutorialPanel;
	public GameObject PunchButton;
	public GameObject PunchTutorialText;
	public GameObject LowerPanel;

	[Space]
	[Header("Punch Fill Time Elements")]
	public GameObject watchVideoPunchFill_Panel;
	public bool punchFillPanel_On;

	// Use this for initialization
	void Start () 
	{
		// FirstRun is set to 1 just before the test, so this block runs on every Start; the saved
		// choices are seeded only on the first launch, before FirstRun was ever saved.
		bool firstLaunch = !PlayerPrefs.HasKey ("FirstRun");
		PlayerPrefs.SetInt ("FirstRun",1);
		Instance = this;
		if (PlayerPrefs.GetInt ("FirstRun") == 1) 
		{
			if (firstLaunch) 
			{
				PlayerPrefs.SetInt ("HandUpgradeStep", 1);
				PlayerPrefs.SetInt ("Music",1);
				PlayerPrefs.SetInt ("Sfx",1);
			}

			gameCamReady = true;
			Cam_Parent.GetComponent<MenuAnim> ().GameStarted ();
		}
			
		LoadAds ();
		continueTimer = 4;
		// Clearing the flag means the entry slide alone does not start play.
		SetStart_Gameplay(false);

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (gameCamReady) 
		{
			if (!alreadyInScene) 
			{
				transform.position = new Vector3 (HandPreEntry_Pos.transform.position.x, transform.position.y, transform.position.z);
				moveHandInside = true;
			}

			else 
			{
				startGameplay = false;
			}
			AdmobAds.instance.RequestRewardBasedVideo ();
			HandObj.gameObject.SetActive (true);
			// Timer mode 0 is used for story mode and 1 for endless.
			if (ModeChanger.instance.StoryMode) 
			{
				HandBehaviour.Instance.InGame_EndlessTimer_Check(0);
			} 
			else 
			{
				HandBehaviour.Instance.InGame_EndlessTimer_Check(1);
			}
			gameCamReady = false;
		}

		if (moveHandInside) 
		{
			// Only x is compared, and the slide ends within 0.5 units of the target.
			if (Vector2.Distance (new Vector2 (transform.position.x, 0), new Vector2 (HandEntry_Pos.transform.position.x, 0)) > 0.5f) 
			{
		
				transform.position = Vector2.MoveTowards (transform.position, new Vector2 (HandEntry_Pos.transform.position.x, transform.position.y), HandEntryspeed * Time.deltaTime);		
			}

			else 
			{
				alreadyInScene = true;
				moveHandInside = false;
				// Only story mode starts StartGamePlay here; endless mode just gets its timer
				// mode.
				if (startGameplay) 
				{
					if (ModeChanger.instance.StoryMode) 
					{
						HandBehaviour.Instance.InGame_EndlessTimer_Check(0);

						GameplayStart_Coroutine = StartCoroutine (StartGamePlay ());

					} 
					else 
					{
						HandBehaviour.Instance.InGame_EndlessTimer_Check(1);
					}

					startGameplay = false;
				}
			}
		}
		// Called on every frame.
		Sounds_Manager.Instance.GameplayBG_Sound ();

		if (startContinuePrint) 
		{
			continueTimer -= Time.deltaTime;
			// The whole seconds left are shown: 3.7 shows "3". Since the timer starts at 4 and
			// drops on the first frame, the display reads 3, 2, 1, then "go" for the last second.
			if (continueTimer >= 1)
				continueTimer_Text.text = string.Empty + (int)continueTimer;
			else
				continueTimer_Text.text = "go";
		}
	}

	/// <summary>
	/// After a one-second delay, enables either the enemy manager or the in-game tutorial manager,
	/// depending on the tutorial flag.
	/// </summary>
	IEnumerator StartGamePlay()
	{
		yield return new WaitForSeconds(1f);
		AdmobAds.instance.RequestRewardBasedVideo ();
		isInsideGamePlay = true;

		if (!Events._Inst.isInGameTutorial)
		{
			if (EnemyAssetManager != null) 
			{
				EnemyAssetManager.SetActive (true);
			}
		} 
		else 
		{
			if (IngameTutorialManager != null) 
			{
				IngameTutorialManager.SetActive (true);
			}
		}
	}

	public void stopCoroutine()
	{
		// Only the coroutine stored by StartGamePlay's callers is stopped.
		if (GameplayStart_Coroutine != null)
			StopCoroutine (GameplayStart_Coroutine);	
	}

	public void LoadAds()
	{
		AdMobAds.GetComponent<AdmobAds> ().RequestInterstitial ();
		AdMobAds.GetComponent<AdmobAds> ().RequestRewardBasedVideo ();
	}

	public void startContinue_CountDown()
	{
		StartCoroutine (continueCount_Down());
	}

	/// <summary>
	/// The four-second wait matches the starting value of continueTimer. Afterwards the game
	/// continues and the timer is reset for the next use.
	/// </summary>
	IEnumerator continueCount_Down()
	{
		startContinuePrint = true;
		continueTimer_Text.gameObject.SetActive (true);
		yield return new WaitForSeconds(4f);

		AdScriptTest.Instance.ContinueGame();
		continueTimer_Text.gameObject.SetActive (false);
		continueTimer = 4f;
		startContinuePrint = false;
	}

	public void SetStart_Gameplay(bool cond)
	{
		startGameplay = cond;
	}

	/// <summary>
	/// While the in-game tutorial is pending, only the tutorial is started; Set_Tutorial_Done calls
	/// back here once it is done.
	/// </summary>
	public void startDirect_Gameplay()
	{
		if (!Events._Inst.isInGameTutorial)
		{
			AdmobAds.instance.RequestRewardBasedVideo ();
			isInsideGamePlay = true;

			if (ModeChanger.instance.StoryMode) 
			{
				HandBehaviour.Instance.InGame_EndlessTimer_Check(0);
			}

			else 
			{
				HandBehaviour.Instance.InGame_EndlessTimer_Check(1);
			}

			GameplayStart_Coroutine = StartCoroutine (StartGamePlay ());
			AdmobAds.instance.RequestBanner ();
			Sounds_Manager.Instance.PlayGamePlayBG ();

		} 
		else
		{

			HandBehaviour.Instance.InGame_EndlessTimer_Check(0);
			Start_Tutorial ();
		}
	}

	/// <summary>
	/// Endless mode starts only while the saved level is below RageManager's StartLevel. At or
	/// above it, the punch-fill video panel is shown instead, and Cancel_PunchVideoPanel can start
	/// endless mode from there.
	/// </summary>
	public void StartEndless_Mode()
	{
		if (PlayerPrefs.GetInt ("HandLevel") < RageManager.Instance.StartLevel) 
		{
			if (!Events._Inst.isInGameTutorial) 
			{
				AdmobAds.instance.RequestRewardBasedVideo ();
				isInsideGamePlay = true;
				if (PlayerPrefs.GetInt ("HandLevel") < RageManager.Instance.StartLevel) 
				{
					if (EndlessManager != null) 
					{
						EndlessManager.SetActive (true);
					}
				} 
				else 
				{
					watchVideoPunchFill_Panel.SetActive (true);
				}
				AdmobAds.instance.RequestBanner ();

				if (ModeChanger.instance.StoryMode) 
				{
					HandBehaviour.Instance.InGame_EndlessTimer_Check (0);
				} 
				else 
				{
					HandBehaviour.Instance.InGame_EndlessTimer_Check (1);
				}
			} 
			else 
			{

				HandBehaviour.Instance.InGame_EndlessTimer_Check (0);
				Start_Tutorial ();
			}

			Sounds_Manager.Instance.PlayGamePlayBG ();
		} 
		else 
		{
			punchFillPanel_On = true;
			watchVideoPunchFill_Panel.SetActive (true);
		}
	}
				
	public void EnableAlert()
	{
		Alert_Gameobj.SetActive (true);
		StartCoroutine(StopAlert());
	}

	/// <summary>
	/// Hides the alert two seconds after EnableAlert shows it.
	/// </summary>
	IEnumerator StopAlert()
	{
		yield return new WaitForSeconds (2f);
		Alert_Gameobj.SetActive (false);
	}

	public void Start_Tutorial()
	{
		StartCoroutine(Enable_Tutorial());
	}

	/// <summary>
	/// The punch button is moved under the tutorial panel so it appears with that panel.
	/// </summary>
	IEnumerator Enable_Tutorial()
	{
		yield return new WaitForSeconds (1f);
		TutorialPanel.SetActive (true);
		PunchTutorialText.SetActive (true);
		PunchButton.transform.SetParent(TutorialPanel.transform);
	}

	/// <summary>
	/// Returns the punch button to LowerPanel, saves the tutorial as done and clears the flag, so
	/// the mode entry call below takes its normal branch.
	/// </summary>
	public void Set_Tutorial_Done()
	{
		TutorialPanel.SetActive (false);
		PunchTutorialText.SetActive (false);
		PunchButton.transform.SetParent(LowerPanel.transform);
		PlayerPrefs.SetInt ("InGameTutorial", 1);
		Events._Inst.isInGameTutorial = false;

		if (ModeChanger.instance.StoryMode)
			startDirect_Gameplay ();
		else
			StartEndless_Mode ();
	}

	public void Cancel_PunchVideoPanel()
	{
		watchVideoPunchFill_Panel.SetActive (false);
		EndlessManager.SetActive (true);
		isInsideGamePlay = true;
		Sounds_Manager.Instance.PlayGamePlayBG ();
	}
}
