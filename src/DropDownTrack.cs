/*
 * Shows the panel at the dropdown's selected index and hides the rest; the start button sets the
 * global start flag, hides itself and tells Events the game began.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DropDownTrack : MonoBehaviour {

    public List<GameObject> panels;
    public Dropdown dropdownBlock;

    public GameObject start_Button;
	// Use this for initialization
	void Start () {
        dropdownBlock = GetComponent<Dropdown>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void onvalueChanged()
    {
        if(panels.Count > 0)
        {
            for (int i = 0; i < panels.Count; i++)
            {
                // Example: value 2 with four panels leaves only the third panel active; an index
                // past the list hides them all.
                if (i == dropdownBlock.value)
                {
                    panels[i].SetActive(true);
                }
                else
                {
                    panels[i].SetActive(false);
                }
            }
        }
    }

    public void startTesting()
    {
        Literals.startGame = true;
        start_Button.SetActive(false);
        Events._Inst.GameStarted();
    }

}
