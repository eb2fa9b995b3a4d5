/*
 * Steps the story dialogue between the hand and Death by dialogueNumber, with the DD and HD
 * animator flags choosing which speech bubble shows. StoryFinished.InitiateStory sets the number
 * to 1, and Update then keeps writing Death's opening line. Each NextNumber call advances the
 * number. Step 2 also arms HandSceneEntry's entry and shows the hand's reply after one second.
 * Step 5 hides both bubbles and sets SE on Death.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class Speech_Text : MonoBehaviour 
{
	public Text HandDialogue;
	public Text DeathDialogue;

	public Animator HandSpeechB;
	public Animator DeathSpeechB;

	public Animator Death;

	public int dialogueNumber;
	public Button NEXT;

	public static Speech_Text instance;

	// Use this for initialization
	void Start () 
	{
		instance = this;
		dialogueNumber = 0;
	}

	// Update is called once per frame
	void Update () {
		// Rewritten on every frame while the number stays at 1.
		if (dialogueNumber == 1) 
		{
			DeathDialogue.text = "huhahaha!! finally i can destroy this world and be victorious!";
			DeathSpeechB.SetBool ("DD", true);
			HandSpeechB.SetBool ("HD", false); 
		}

	}

	public void NextNumber()
	{
		dialogueNumber++;
		if(dialogueNumber == 2)
		{
			HandSceneEntry.Instance.gameCamReady = true;
			StartCoroutine(HandFirstDialogue());

		}

		else if (dialogueNumber == 3) 
		{
			DeathDialogue.text = "your over confidence is what gives me anger and power to destroy your beloved world. my army won't spare you this time!!";
			DeathSpeechB.SetBool ("DD", true);
			HandSpeechB.SetBool ("HD", false); 
		}

		else if (dialogueNumber == 4)
		{
			HandDialogue.text = "good luck with that!!";
			DeathSpeechB.SetBool ("DD", false);
			HandSpeechB.SetBool ("HD", true); 
		}

		else if (dialogueNumber == 5)
		{
			DeathSpeechB.SetBool ("DD", false);
			HandSpeechB.SetBool ("HD", false); 
			Death.SetBool("SE",true);
		}
	}

	IEnumerator HandFirstDialogue()
	{
		yield return new WaitForSeconds (1f);
		HandDialogue.text = "apocalypse!! is that really you? i thought you learn't your lessons already!";
		DeathSpeechB.SetBool ("DD", false);
		HandSpeechB.SetBool ("HD", true); 
	}
}
