/*
 * Holds the game's audio sources and plays them on request, publishing the most recently awakened
 * instance through a static field so other scripts can reach it without a reference. On/off
 * settings come from the PlayerPrefs keys "Music" and "Sfx": 1 is on, 0 is off, and an unset key
 * reads as 0. Start applies the music setting first and then starts the menu track. Sound-effect
 * methods differ in their gating: some read "Sfx" on every call, PlayFlick uses the cached sfxVal,
 * and the rest play unconditionally.
 */
using UnityEngine;

public class Sounds_Manager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. If more than one instance exists, the last to wake overwrites it.
    /// </summary>
    public static Sounds_Manager Instance;

    public AudioSource GameplayBG;
    public AudioSource MenuBG;
    public AudioSource ButtonClick;
    public AudioSource HandFlick;
    public AudioSource PunchSound;
    public AudioSource BossEntrySound;

    [Header("UI Sounds")]
    [Space]
    public AudioSource CardAnimationSound;
    public AudioSource UpgradeSound;
    public AudioSource StoryPageSound;
    public AudioSource TransactionPanelSound;
    public AudioSource GameplayStartSound;
    public AudioSource PanelTransitionSound;
    /// <summary>
    /// These cached copies of the Music and Sfx prefs are refreshed only by Update_Music_Settings.
    /// PlayFlick reads sfxVal, so call Update_Music_Settings after changing the prefs.
    /// </summary>
    public int musicVal;
    public int sfxVal;


    void Awake()

    {
        // Setting this in Awake makes Instance usable from other scripts' Start methods.
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Muting before Play means a player with music off starts the menu track silently instead
        // of hearing it.
        Update_Music_Settings();
        PlayMenuBG();
    }

    public void PlayButtonClick()
    {
        if (ButtonClick != null)
        {
            ButtonClick.Play();
        }

    }

    public void PlayFlick()
    {
        if (HandFlick != null && sfxVal == 1)
        {
            HandFlick.Play();
        }

    }

    public void PlayPunch_Sound()
    {
        if (PunchSound != null)
        {
            PunchSound.Play();
        }

    }

    public void PlayBossEntry_Sound()
    {
        if (BossEntrySound != null)
        {
            BossEntrySound.Play();
        }

    }


    public void GameplayBG_Sound()
    {
        // Only 1 and 0 are handled; any other stored value leaves GameplayBG's mute state
        // unchanged.
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            if (GameplayBG != null)
            {
                GameplayBG.mute = false;
            }
        }
        else if(PlayerPrefs.GetInt("Music") == 0)
        {
            if (GameplayBG != null)
            {
                GameplayBG.mute = true;
            }
        }

    }

    public void MenuBG_Sound()
    {
        // This only starts the track when music is on. With music off it neither stops nor mutes
        // it.
        if (PlayerPrefs.GetInt("Music") == 1)
        {
            if (MenuBG != null)
            {
                MenuBG.Play();
            }
        }
    }



    public void PlayMenuBG()
    {

        // Swapping tracks leaves mute state untouched, so a track muted by Update_Music_Settings
        // keeps playing silently.
        MenuBG.Play();
        GameplayBG.Stop();
    }

    public void PlayGamePlayBG()
    {
        MenuBG.Stop();
        GameplayBG.Play();
    }



    public void CardAnimation_Sound()
    {
        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            if (CardAnimationSound != null)
            {
                CardAnimationSound.Play();
            }
        }
    }



    public void Button_Sound()
    {
        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            if (ButtonClick != null)
            {
                ButtonClick.mute = false;
                ButtonClick.Play();
            }
        }
        else if (PlayerPrefs.GetInt("Sfx") == 0)
        {
            if (ButtonClick != null)
            {
                // Muting rather than skipping also silences PlayButtonClick until Button_Sound
                // runs again with Sfx set to 1.
                ButtonClick.mute=true;
            }
        }
    }


    public void Upgrade_Sound()
    {
        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            if (UpgradeSound != null)
            {
                UpgradeSound.Play();
            }
        }
    }

    public void GameplayStart_Sound()
    {
        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            if (GameplayStartSound != null)
            {
                GameplayStartSound.Play();
            }
        }
    }

    public void PanelsTransition_Sound()
    {
        if (PlayerPrefs.GetInt("Sfx") == 1)
        {
            if (PanelTransitionSound != null)
            {
                PanelTransitionSound.Play();
            }
        }
    }







    public void Update_Music_Settings()
    {
        musicVal = PlayerPrefs.GetInt("Music");
        sfxVal = PlayerPrefs.GetInt("Sfx");

        // Any nonzero value unmutes both tracks, including values other than 1. GameplayBG_Sound,
        // by contrast, acts only on exactly 0 or 1.
        if (musicVal == 0)
        {
            GameplayBG.mute = true;
            MenuBG.mute = true;

        }
        else
        {
            GameplayBG.mute = false;
            MenuBG.mute = false;

        }

    }

}
