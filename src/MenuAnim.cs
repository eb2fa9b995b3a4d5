/*
 * Switches the game between menu, store, settings, credits, pause, game-over and in-game views by
 * activating GameObjects and setting bool parameters on Animators, and applies the music and
 * effects toggles stored in PlayerPrefs. The first instance to run Start becomes the shared
 * Instance that EnergyBar calls. The gameplayReady flag is raised by GameON, StoreOn, PlayGameOn
 * and GameCameraReady, lowered by GameOFF, GameStarted, StoreOff, BackToMainMenu, PlayGameOff and
 * GameCameraNotReady, and read by enableStore and CheckStartGame_Cond. Sound, ad, mode and
 * transaction work goes to other singletons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GoogleMobileAds;

public class MenuAnim : MonoBehaviour
{
    public GameObject store;
    public GameObject pausePanel;
    public GameObject cardPanel;

    public GameObject MenuCanvas;
    public GameObject InGameCanvas;
    public GameObject ScrollCanvas;

    public GameObject Credits;
    public GameObject Settings;
    public GameObject CardPlacementCanvas;

    public GameObject GameOver;

    public GameObject EnergyBarCanvas;
    public GameObject StoreCanvas;
    public GameObject TutorialCanvas;

    public GameObject BloodSplatterCanvas;

    /// <summary>
    /// Object carrying the ModeChanger component whose StoryMode decides whether the scroll view or
    /// the Play button is animated.
    /// </summary>
    public GameObject ModeChanger;

    public GameObject HandStats;

    /// <summary>
    /// While this is active, GameON keeps the menu canvas on and disables the transaction panel's
    /// animator.
    /// </summary>
    public GameObject BuyWisps;

    /// <summary>
    /// Animator for HandStats, driven by the "HM" bool.
    /// </summary>
    public Animator HS;

    //GameOver Anim panel 
    public Animator GameOverPanel;

    //Game On anim panels
    public Animator InGameUpperPanel;
    public Animator InGameLowerPanel;
    public Animator ScrollRectPanel;

    //MenuPanels
    public Animator TopPanel;
    public Animator DownPanel;
    /// <summary>
    /// Uses "GAMECAM" for play and "CAM" for the store.
    /// </summary>
    public Animator CamParent;

    //Setting Panels
    public Animator PausePanel;
    public Animator SettingsPanel;
    public Animator StoryPanel;
    public Animator CreditsPanel;

    /// <summary>
    /// Animator with the "ENERGYBAR" bool; inside MenuAnim this field hides the EnergyBar class
    /// name.
    /// </summary>
    public Animator EnergyBar;

    //Buttons Anim Panel
    public Animator Play;
    public Animator LeaderBoard;
    public Animator Sett;
    /// <summary>
    /// Animator with the "MC" bool; SettAnim and LBAnim close it when they open their own panel.
    /// </summary>
    public Animator ModeChange;

    /// <summary>
    /// Particles shown while the leaderboard panel is closed and hidden while it is open;
    /// SettParticle does the same for settings.
    /// </summary>
    public GameObject LBParticle;
    public GameObject SettParticle;

    #region Setting Section

    public GameObject musicOn;
    public GameObject musicOff;
    public GameObject sfxOn;
    public GameObject sfxOff;
    /// <summary>
    /// Shown when the Music pref is 0 and hidden when it is 1; OffLine_SFX does the same for Sfx.
    /// </summary>
    public GameObject OffLine_Music;
    public GameObject OffLine_SFX;
    //Game Status
    public bool gameplayReady;
    public GameObject CoverWV;

    #endregion

    public static MenuAnim Instance;
    #region Initial Values

    private void Start()
    {
        // Keeps the first instance, and later ones destroy their own GameObject. Destroy takes
        // effect at the end of the frame, so settings_Check still runs for a duplicate.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        settings_Check();

    }
    #endregion

    #region Music Section
    /// <summary>
    /// true stores Music 0 and shows OffLine_Music, false stores 1 and hides it; GameplayBG_Sound
    /// runs after the pref is written.
    /// </summary>
    public void bool_changed(bool newValue)
    {

        if (newValue)
        {
            PlayerPrefs.SetInt("Music", 0);
            OffLine_Music.SetActive(true);


        }

        else if (!newValue)
        {
            PlayerPrefs.SetInt("Music", 1);
            OffLine_Music.SetActive(false);


        }

        Sounds_Manager.Instance.GameplayBG_Sound();
    }

    /// <summary>
    /// Same mapping for Sfx: true stores 0 and false stores 1. The transition and start sounds in
    /// this class play only when Sfx is 1.
    /// </summary>
    public void bool_changed2(bool newValue)
    {

        if (newValue)
        {
            PlayerPrefs.SetInt("Sfx", 0);
            OffLine_SFX.SetActive(true);


        }

        else if (!newValue)
        {
            PlayerPrefs.SetInt("Sfx", 1);
            OffLine_SFX.SetActive(false);


        }
    }

    /// <summary>
    /// Reapplies the saved toggles. GetInt returns 0 for a missing key, so on a first run both
    /// toggles take the 0 path and store 0. GameplayBG_Sound is called in every branch, on top of
    /// the call inside bool_changed.
    /// </summary>
    public void settings_Check()
    {
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            bool_changed(true);
            Sounds_Manager.Instance.GameplayBG_Sound();

        }
        else
        {
            bool_changed(false);
            Sounds_Manager.Instance.GameplayBG_Sound();

        }

        if (PlayerPrefs.GetInt("Sfx") == 0)
        {
            bool_changed2(true);
            Sounds_Manager.Instance.GameplayBG_Sound();
        }
        else
        {
            bool_changed2(false);
            Sounds_Manager.Instance.GameplayBG_Sound();
        }
    }

    /// <summary>
    /// Ignores newValue and only asks Sounds_Manager for the background sound.
    /// </summary>
    public void Manual_bool_changed(bool newValue)
    {
        Sounds_Manager.Instance.GameplayBG_Sound();
    }
    #endregion
    #region Buttons Animation
    /// <summary>
    /// Toggles the settings button panel. Opening it closes the leaderboard (restoring its
    /// particles) and the mode panel and hides SettParticle; closing it shows SettParticle again.
    /// </summary>
    public void SettAnim()
    {
        if (Sett.GetBool("Sett") == false)
        {

            Sett.SetBool("Sett", true);
            if (LeaderBoard.GetBool("LB"))
            {
                LeaderBoard.SetBool("LB", false);
                LBParticle.SetActive(true);
            }

            if (ModeChange.GetBool("MC"))
            {
                ModeChange.SetBool("MC", false);

            }
            SettParticle.SetActive(false);

        }

        else if (Sett.GetBool("Sett") == true)
        {
            Sett.SetBool("Sett", false);
            SettParticle.SetActive(true);
        }

    }

    /// <summary>
    /// Mirror of SettAnim for the leaderboard: opening it closes settings, restoring their
    /// particles, and the mode panel.
    /// </summary>
    public void LBAnim()
    {
        if (LeaderBoard.GetBool("LB") == false)
        {

            LeaderBoard.SetBool("LB", true);
            if (Sett.GetBool("Sett"))
            {
                Sett.SetBool("Sett", false);
                SettParticle.SetActive(true);
            }
            if (ModeChange.GetBool("MC"))
            {
                ModeChange.SetBool("MC", false);

            }
            LBParticle.SetActive(false);

        }

        else if (LeaderBoard.GetBool("LB") == true)
        {
            LeaderBoard.SetBool("LB", false);
            LBParticle.SetActive(true);
        }

    }
    #endregion
    #region Gameplay State
    /// <summary>
    /// Leaves the menu for play: hides the menu panels and hand stats, shows the in-game canvas and
    /// moves the camera.
    /// </summary>
    public void GameON()
    {

        HS.SetBool("HM", false);
        TopPanel.SetBool("UP", false);
        DownPanel.SetBool("DOWN", false);
        InGameCanvas.SetActive(true);
        CamParent.SetBool("GAMECAM", true);

        // When the wisp purchase view is open, the transaction animator is turned off and
        // MenuCanvas stays active below.
        if (BuyWisps.activeInHierarchy)
        {
            TransactionPanel.instance.OnDisableAnimator();
        }

        // activeInHierarchy is also false when a parent is inactive, and then the in-game panels
        // are not animated.
        if (InGameCanvas.activeInHierarchy)
        {
            InGameUpperPanel.SetBool("INGAMEUP", true);
            InGameLowerPanel.SetBool("INGAMEDOWN", true);

            if (!BuyWisps.activeInHierarchy)
            {
                MenuCanvas.SetActive(false);


            }

        }

        gameplayReady = true;

        // Story mode opens the scroll view, and otherwise the Play button animates; CheckMode runs
        // afterwards either way.
        if (ModeChanger.GetComponent<ModeChanger>().StoryMode == true)
        {
            ModeChange.GetComponent<ModeChanger>().ScrollCanvas.SetActive(true);
            if (ModeChange.GetComponent<ModeChanger>().ScrollCanvas.activeInHierarchy)
            {
                ModeChanger.GetComponent<ModeChanger>().SC.SetBool("RECT", true);
            }

        }

        else
        {
            Play.SetBool("PLAY", false);

        }

        ModeChanger.GetComponent<ModeChanger>().CheckMode();

    }

    /// <summary>
    /// Returns from a finished game to the menu with the same steps as GameStarted, and also hides
    /// the banner when one exists and reloads ads.
    /// </summary>
    public void GameOFF()//gameover re play
    {
        HandStats.SetActive(true);

        BuyWisps.SetActive(false);
        CamParent.SetBool("GAMECAM", false);
        if (HandStats.activeInHierarchy)
        {
            HS.SetBool("HM", true);

        }
        InGameUpperPanel.SetBool("INGAMEUP", false);
        InGameLowerPanel.SetBool("INGAMEDOWN", false);
        MenuCanvas.SetActive(true);

        if (MenuCanvas.activeInHierarchy)
        {
            TopPanel.SetBool("UP", true);
            DownPanel.SetBool("DOWN", true);
            InGameCanvas.SetActive(false);
        }



        PausePanel.SetBool("PAUSE", false);
        GameOverPanel.SetBool("GAMEOVER", false);
        gameplayReady = false;

        // The scroll view and Play button change only when FirstRun is 1; with any other value
        // only the mode check runs.
        if (ModeChanger.GetComponent<ModeChanger>().StoryMode && PlayerPrefs.GetInt("FirstRun") == 1)
        {
            ModeChange.GetComponent<ModeChanger>().ScrollCanvas.SetActive(true);
            if (ModeChange.GetComponent<ModeChanger>().ScrollCanvas.activeInHierarchy)
            {
                ModeChanger.GetComponent<ModeChanger>().SC.SetBool("RECT", true);
            }

        }
        else if (PlayerPrefs.GetInt("FirstRun") == 1)
        {
            Play.SetBool("PLAY", false);
        }
        ModeChanger.GetComponent<ModeChanger>().CheckMode();

        if (AdmobAds.instance.bannerView != null)
        {
            AdmobAds.instance.HideBanner();

        }

        AdmobAds.instance.ReloadAds();
    }

    /// <summary>
    /// Same menu-restoring steps as GameOFF, without the ad calls.
    /// </summary>
    public void GameStarted()//menu
    {
        HandStats.SetActive(true);

        BuyWisps.SetActive(false);
        CamParent.SetBool("GAMECAM", false);
        if (HandStats.activeInHierarchy)
        {
            HS.SetBool("HM", true);

        }
        InGameUpperPanel.SetBool("INGAMEUP", false);
        InGameLowerPanel.SetBool("INGAMEDOWN", false);
        MenuCanvas.SetActive(true);

        if (MenuCanvas.activeInHierarchy)
        {
            TopPanel.SetBool("UP", true);
            DownPanel.SetBool("DOWN", true);
            InGameCanvas.SetActive(false);
        }



        PausePanel.SetBool("PAUSE", false);
        GameOverPanel.SetBool("GAMEOVER", false);
        gameplayReady = false;

        if (ModeChanger.GetComponent<ModeChanger>().StoryMode && PlayerPrefs.GetInt("FirstRun") == 1)
        {
            ModeChange.GetComponent<ModeChanger>().ScrollCanvas.SetActive(true);
            if (ModeChange.GetComponent<ModeChanger>().ScrollCanvas.activeInHierarchy)
            {
                ModeChanger.GetComponent<ModeChanger>().SC.SetBool("RECT", true);
            }

        }
        else if (PlayerPrefs.GetInt("FirstRun") == 1)
        {
            Play.SetBool("PLAY", false);
        }

        ModeChanger.GetComponent<ModeChanger>().CheckMode();


    }

    /// <summary>
    /// Shows the pause panel and switches to menu music; PauseDisable switches back to gameplay
    /// music but leaves pausePanel active.
    /// </summary>
    public void PauseEnable()
    {
        pausePanel.SetActive(true);
        PausePanel.SetBool("PAUSE", true);
        Sounds_Manager.Instance.PlayMenuBG();
    }

    public void PauseDisable()
    {

        PausePanel.SetBool("PAUSE", false);
        Sounds_Manager.Instance.PlayGamePlayBG();

    }


    /// <summary>
    /// Requests a rewarded video as the store opens, and raises gameplayReady, so enableStore would
    /// show the store. The transition sound plays only when Sfx is 1.
    /// </summary>
    public void StoreOn()
    {
        AdmobAds.instance.RequestRewardBasedVideo(); // Load for availability of ads

        HS.SetBool("HM", false);
        TopPanel.SetBool("UP", false);
        DownPanel.SetBool("DOWN", false);
        CamParent.SetBool("CAM", true);
        gameplayReady = true;
        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            Sounds_Manager.Instance.PanelsTransition_Sound();

        }

        StoreCanvas.SetActive(true);
        ModeChanger.GetComponent<ModeChanger>().CheckMode();
    }


    /// <summary>
    /// Reverses StoreOn: restores the menu panels and hand stats, returns the camera and clears
    /// gameplayReady.
    /// </summary>
    public void StoreOff()
    {
        HandStats.SetActive(true);

        if (HandStats.activeInHierarchy)
        {
            HS.SetBool("HM", true);

        }
        TopPanel.SetBool("UP", true);
        DownPanel.SetBool("DOWN", true);
        CamParent.SetBool("CAM", false);
        StoreCanvas.SetActive(false);
        gameplayReady = false;
        StoreCanvas.SetActive(false);

        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            Sounds_Manager.Instance.PanelsTransition_Sound();

        }
        ModeChanger.GetComponent<ModeChanger>().CheckMode();



    }

    #endregion

    #region Setting

    /// <summary>
    /// Swaps the settings panel for credits; the shown code only ever activates the Credits object.
    /// </summary>
    public void CreditsOn()
    {
        Credits.SetActive(true);
        SettingsPanel.SetBool("SETTDOWN", false);
        CreditsPanel.SetBool("CREDITS", true);
        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            Sounds_Manager.Instance.PanelsTransition_Sound();

        }
    }



    /// <summary>
    /// Sets the same four bools to false as SettingsOff.
    /// </summary>
    public void CreditsOff()
    {
        ScrollRectPanel.SetBool("RECT", false);
        TopPanel.SetBool("UP", false);
        DownPanel.SetBool("DOWN", false);
        CreditsPanel.SetBool("CREDITS", false);

        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            Sounds_Manager.Instance.PanelsTransition_Sound();

        }
    }



    /// <summary>
    /// Activates settings and sets the scroll, top, bottom and settings bools to true.
    /// </summary>
    public void SettingsOn()
    {

        Settings.SetActive(true);
        ScrollRectPanel.SetBool("RECT", true);
        TopPanel.SetBool("UP", true);
        DownPanel.SetBool("DOWN", true);
        SettingsPanel.SetBool("SETTDOWN", true);

        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            Sounds_Manager.Instance.PanelsTransition_Sound();
        }
    }

    public void SettingsOff()
    {
        ScrollRectPanel.SetBool("RECT", false);
        TopPanel.SetBool("UP", false);
        DownPanel.SetBool("DOWN", false);
        SettingsPanel.SetBool("SETTDOWN", false);
        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            Sounds_Manager.Instance.PanelsTransition_Sound();

        }
    }

    #endregion
    #region GameOver
    /// <summary>
    /// Shows the game-over panel over play, lets GameOver_Events check the mode when it exists, and
    /// shows an interstitial ad.
    /// </summary>
    public void enableGameOver()
    {
        if (GameOver_Events.Instance != null)
        {
            GameOver_Events.Instance.ModeChecking();
        }
        GameOver.SetActive(true);

        GameOverPanel.SetBool("GAMEOVER", true);
        InGameUpperPanel.SetBool("INGAMEUP", false);
        InGameLowerPanel.SetBool("INGAMEDOWN", false);

        AdmobAds.instance.ShowInterstitial();

    }

    /// <summary>
    /// Hides game over, clears gameplayReady through GameCameraNotReady, and hides the small native
    /// ad when one exists.
    /// </summary>
    public void disableGameOver()
    {
        GameOver.SetActive(false);

        ScrollRectPanel.SetBool("RECT", false);
        TopPanel.SetBool("UP", false);
        DownPanel.SetBool("DOWN", false);

        GameOverPanel.SetBool("GAMEOVER", false);

        GameCameraNotReady();

        if (AdmobAds.instance.nativeExpressAdViewSmall != null)
        {
            AdmobAds.instance.HideNativeSmall();

        }
    }

    public void disableIngame_UI()
    {
        InGameUpperPanel.SetBool("INGAMEUP", false);
        InGameLowerPanel.SetBool("INGAMEDOWN", false);

    }
    public void enableIngame_UI()
    {
        InGameUpperPanel.SetBool("INGAMEUP", true);
        InGameLowerPanel.SetBool("INGAMEDOWN", true);

    }

    #endregion

    /// <summary>
    /// Only closes the game-over animation; the GameOver object stays active.
    /// </summary>
    public void GameOver_Restart()
    {
        GameOverPanel.SetBool("GAMEOVER", false);

    }

    /// <summary>
    /// Raises the energy bar animation, and energyBarDOWN lowers it.
    /// </summary>
    public void energyBarUP()
    {
        EnergyBar.SetBool("ENERGYBAR", true);
    }

    public void energyBarDOWN()
    {
        EnergyBar.SetBool("ENERGYBAR", false);
    }


    #region PauseSection

    /// <summary>
    /// Exits the pause to the menu: closes the pause animation and clears gameplayReady.
    /// </summary>
    public void BackToMainMenu()
    {
        ScrollRectPanel.SetBool("RECT", false);
        TopPanel.SetBool("UP", false);
        DownPanel.SetBool("DOWN", false);

        PausePanel.SetBool("PAUSE", false);

        gameplayReady = false;
    }

    /// <summary>
    /// Resumes from pause without changing gameplayReady or closing the pause animation.
    /// </summary>
    public void BackToInGame()
    {
        ScrollRectPanel.SetBool("RECT", true);
        TopPanel.SetBool("UP", true);
        DownPanel.SetBool("DOWN", true);
        InGameUpperPanel.SetBool("INGAMEUP", true);
        InGameLowerPanel.SetBool("INGAMEDOWN", true);

    }

    /// <summary>
    /// Opens the story panel and requests a rewarded video. StoryOFF closes the panel, hides the
    /// banner when present and hides card placement.
    /// </summary>
    public void StoryON()
    {
        StoryPanel.SetBool("SP", true);
        AdmobAds.instance.RequestRewardBasedVideo();
    }

    public void StoryOFF()
    {
        StoryPanel.SetBool("SP", false);

        if (AdmobAds.instance.bannerView != null)
        {
            AdmobAds.instance.HideBanner();

        }
        CardPlacementCanvas.SetActive(false);
    }

    /// <summary>
    /// EnergyBar calls this when a drain completes: it opens the in-game panels and sets
    /// gameplayReady, and plays the start sound when Sfx is 1.
    /// </summary>
    public void PlayGameOn()
    {
        ScrollRectPanel.SetBool("RECT", true);
        TopPanel.SetBool("UP", true);
        DownPanel.SetBool("DOWN", true);
        InGameUpperPanel.SetBool("INGAMEUP", true);
        InGameLowerPanel.SetBool("INGAMEDOWN", true);
        gameplayReady = true;
        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            Sounds_Manager.Instance.GameplayStart_Sound();

        }
    }

    public void PlayGameOff()
    {
        ScrollRectPanel.SetBool("RECT", false);
        TopPanel.SetBool("UP", false);
        DownPanel.SetBool("DOWN", false);
        InGameUpperPanel.SetBool("INGAMEUP", false);
        InGameLowerPanel.SetBool("INGAMEDOWN", false);
        gameplayReady = false;
    }

    /// <summary>
    /// Shows the card panel and its placement canvas; StoryOFF hides the canvas again.
    /// </summary>
    public void CardPanelEnable()
    {
        cardPanel.SetActive(true);
        CardPlacementCanvas.SetActive(true);
    }

    /// <summary>
    /// Mirrors gameplayReady onto the store canvas.
    /// </summary>
    public void enableStore()
    {
        if (gameplayReady)
        {
            StoreCanvas.SetActive(true);

        }
        else if (gameplayReady == false)
        {
            StoreCanvas.SetActive(false);
        }
    }
    #endregion
    #region gameStatus
    /// <summary>
    /// Public setters for gameplayReady; disableGameOver uses GameCameraNotReady.
    /// </summary>
    public void GameCameraReady()
    {
        gameplayReady = true;
    }

    public void GameCameraNotReady()
    {
        gameplayReady = false;
    }

    /// <summary>
    /// Only when gameplayReady is true: clears the game-over flag on Events when an instance
    /// exists, and marks the game camera ready on HandSceneEntry, whose Instance is not
    /// null-checked.
    /// </summary>
    public void CheckStartGame_Cond()
    {

        if (gameplayReady == true)
        {
            if (Events._Inst != null)
            {
                Events._Inst.GameOverB = false;

            }
            HandSceneEntry.Instance.gameCamReady = true;
        }
    }
    #endregion
    /// <summary>
    /// Waits half a second and then ends.
    /// </summary>
    IEnumerator CallAd()
    {
        yield return new WaitForSeconds(0.5f);
    }

}
