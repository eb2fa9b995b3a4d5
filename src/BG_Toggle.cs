using UnityEngine;

public class BG_Toggle : MonoBehaviour
{
    public AudioSource BG_Sound;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnToggle()
    {
        // Flips mute only. Playback keeps running, and BG_Sound must be assigned.
        if (!BG_Sound.mute)
        {
            BG_Sound.mute = true;
        }
        else
        {
            BG_Sound.mute=false;
        }
    }
}
