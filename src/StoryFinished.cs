/*
 * Gates the dialogue's next button and closes the story. Update copies ButtonON to the button's
 * interactable state every frame, and NextON and NextOFF set that flag. StoryEnded saves FirstRun
 * as 1, hides the story canvas and calls MenuAnim.GameOFF.
 */
using UnityEngine;

public class StoryFinished : MonoBehaviour 
{
	public GameObject StoryCanvas;
	public bool ButtonON;
	public static StoryFinished instance;

	// Use this for initialization
	void Start () 
	{
		instance = this;
	}

	// Update is called once per frame
	void Update () 
	{
		if (ButtonON) 
		{
			Speech_Text.instance.NEXT.interactable = true;
		} 
		else if (!ButtonON) 
		{
			Speech_Text.instance.NEXT.interactable = false;
		}
	}

	public void InitiateStory()
	{
		Speech_Text.instance.dialogueNumber = 1;
	}

	public void NextON()
	{
		ButtonON = true;
	}

	public void NextOFF()
	{
		ButtonON = false;
	}

	public void StoryEnded()
	{
		PlayerPrefs.SetInt ("FirstRun", 1);
		StoryCanvas.SetActive (false);
		MenuAnim.Instance.GameOFF ();
	}
}
