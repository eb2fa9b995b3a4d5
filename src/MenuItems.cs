using UnityEngine;

/// <summary>
/// Shared references to the menu panels. MenuScript and SettingsScript reach these through _Inst.
/// </summary>
public class MenuItems : MonoBehaviour
{
    public static MenuItems _Inst;
    public GameObject LeaderBoardGO;
    public GameObject StoreGO;
    public GameObject CreditsGO;
    public GameObject SettingsGO;
    public GameObject PlayGO;

	// Use this for initialization
	void Start ()
    {
        // _Inst is set in Start, so the open buttons depend on this object having started first.
        _Inst = this;
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
