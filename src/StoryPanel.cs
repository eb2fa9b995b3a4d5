/*
 * Shows or hides the story panel, and plays the page sound only when the saved Sfx setting is 1
 * and a page sound is assigned.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StoryPanel : MonoBehaviour 
{

	public List<GameObject> LockedCards;
	public List<GameObject> UnlockedCards;
	public List<Button> Cards;
	public GameObject SP;


	public void StoryOn()
	{
		SP.SetActive(true);
	}

	public void StoryOFF()
	{
		SP.SetActive (false);
	}

	public void StoryPage_Sound()
	{
		if (PlayerPrefs.GetInt ("Sfx") == 1 && Sounds_Manager.Instance.StoryPageSound != null) 
		{
			Sounds_Manager.Instance.StoryPageSound.Play ();
		}
	}
}
