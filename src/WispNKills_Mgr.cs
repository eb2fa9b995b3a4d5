/*
 * Shows saved totals from PlayerPrefs: the wisp count on both the store and menu texts, and kills
 * with a label. Start registers the static Instance and fills all three texts, and a key that is
 * missing shows as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class WispNKills_Mgr : MonoBehaviour
{
    public Text Store_WispText;
    public Text MenuKills_Text;
    public Text MenuWisps_Text;

    public static WispNKills_Mgr Instance;

	void Start () {
        Instance = this;
        UpdateWisps();
        UpdateKills();
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void UpdateWisps()
    {
        Store_WispText.text = "" + PlayerPrefs.GetInt("TotalWispsCollected");
        MenuWisps_Text.text = "" + PlayerPrefs.GetInt("TotalWispsCollected");
    }

    public void UpdateKills()
    {
        MenuKills_Text.text = "kills: "+PlayerPrefs.GetInt("TotalKills");
    }
}
