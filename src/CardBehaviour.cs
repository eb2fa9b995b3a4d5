/*
 * Drives one card in a card-and-story UI: it plays the card's open and close animation and keeps
 * lock, story and video-button widgets in sync with progress flags. Card flips between opening and
 * closing on each call, using the toggle field as the only record of which state the card is in.
 * Update calls checkWatched and then checkUnlocked every frame, so the widget states are rewritten
 * each frame from the current flags. The lock flags come from sc and the watched flags v1 to v10
 * come from Items. SP, DP, particleOn and particleOff are small public switches that the rest of
 * the scene can call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Expects every reference field to be assigned in the scene: Update reads sc, sp and Items on
/// every frame.
/// </summary>
public class CardBehaviour : MonoBehaviour
{
	/// <summary>
	/// Supplies the six lock flags (DarkAuraLocked through DeathLocked). checkUnlocked reads them,
	/// and checkWatched reads them again to gate the story entries at indices 4 to 9.
	/// </summary>
	public ScrollCanvas sc;
	/// <summary>
	/// Holds parallel LockedCards and UnlockedCards arrays. checkUnlocked indexes both at 0 to 5,
	/// so each needs at least six entries.
	/// </summary>
	public StoryPanel sp;
	/// <summary>
	/// Only the closing branch of Card uses this animator, setting its CardSelection back to 0.
	/// </summary>
	public Animator animStory;
	/// <summary>
	/// Parent used by SP.
	/// </summary>
	public Transform Holder;
	/// <summary>
	/// Parent used by DP.
	/// </summary>
	public Transform Panel;
	/// <summary>
	/// Object switched on and off by particleOn and particleOff.
	/// </summary>
	public Transform Explosion;
	/// <summary>
	/// Supplies the watched flags v1 to v10 and the arrays Locks, Bio, CardInformation,
	/// CardStories, Ability and CardVideoButtons. checkWatched indexes each of these at 0 to 9, so
	/// each needs at least ten entries.
	/// </summary>
	public ScrollCanvas Items;
	/// <summary>
	/// Backdrop shown by SP and hidden by DP, so it is visible only while the card sits under
	/// Holder.
	/// </summary>
	public Transform bg;
	/// <summary>
	/// Value written to the CardSelection animator parameter when the card opens. Closing writes 0,
	/// so a ButtonNo of 0 would be indistinguishable from the closed state.
	/// </summary>
	public int ButtonNo;
	public int StoryNumber;
	/// <summary>
	/// Only maxOn and maxOff write this field in this class.
	/// </summary>
	public bool open;
	/// <summary>
	/// False means the next call to Card opens the card; true means the next call closes it. Card
	/// flips it on every call.
	/// </summary>
	public bool toggle;
	Animator tempAnim;

	/// <summary>
	/// Shows the Explosion object. particleOff hides it again; neither method checks the current
	/// state first.
	/// </summary>
	public void particleOn()
	{
		Explosion.gameObject.SetActive(true);
	}

	public void particleOff()
	{
		Explosion.gameObject.SetActive(false);
	}

	/// <summary>
	/// Moves the card under Holder and shows the backdrop. Unity's single-argument SetParent keeps
	/// the card's world position, so the card does not jump on screen when it changes parent.
	/// </summary>
	public void SP(){
		transform.SetParent(Holder);
		bg.gameObject.SetActive(true);
	}

	/// <summary>
	/// Reverses SP: moves the card under Panel and hides the backdrop. Calling it without a prior
	/// SP is harmless, because both calls just set state.
	/// </summary>
	public void DP(){
		transform.SetParent(Panel);
		bg.gameObject.SetActive(false);
	}

	/// <summary>
	/// Opens the card on the first call and closes it on the next, alternating. Opening drives the
	/// animator passed in; closing always drives animStory, whatever anim is passed.
	/// </summary>
	public void Card(Animator anim)
	{
		
		if(!toggle)
		{
			// Selects this card's animation state through the integer parameter, for example
			// ButtonNo 3 sets CardSelection to 3.
			anim.SetInteger("CardSelection", ButtonNo);
			
			// Asks the AdmobAds singleton for a banner each time a card opens, not when it closes.
			AdmobAds.instance.RequestBanner();

			toggle = true;
			// Sound plays only when the stored value is exactly 1. PlayerPrefs.GetInt returns 0
			// for a missing key, so the sound stays silent until Sfx has been saved as 1.
			if (PlayerPrefs.GetInt("Sfx") == 1)
			{
				Sounds_Manager.Instance.CardAnimation_Sound();
			}
		}
		else
		{
			// Setting 0 sends the animator back to the closed state.
			animStory.SetInteger("CardSelection", 0);

			toggle = false;
			// The closing sound runs through a coroutine so it can start after a delay; the
			// opening sound plays at once.
			StartCoroutine(ReverseCardSound());
		}


	}

	/// <summary>
	/// Waits 0.3 seconds and then plays the same card sound as opening, under the same Sfx check.
	/// Because the check happens after the wait, a change to Sfx during that wait takes effect.
	/// </summary>
	IEnumerator ReverseCardSound()
	{
		// WaitForSeconds uses scaled time, so a timeScale of 0 holds the sound back until time
		// resumes.
		yield return new WaitForSeconds(0.3f);

		if (PlayerPrefs.GetInt("Sfx") == 1)
		{
			Sounds_Manager.Instance.CardAnimation_Sound();
		}
	}

	/// <summary>
	/// Re-applies both checks every frame, so a flag changed anywhere shows up on the next frame.
	/// Because of this, any manual change to these widgets is overwritten a frame later.
	/// </summary>
	public void Update()
	{
		checkWatched();
		checkUnlocked();
	}

	/// <summary>
	/// Maps six lock flags to sp index 0 to 5, showing exactly one of the locked and unlocked
	/// objects at each index. The "else if (== false)" on a bool behaves like a plain else, so one
	/// of the two branches always runs.
	/// </summary>
	public void checkUnlocked()
	{
		// sc.DarkAuraLocked controls sp index 0. The same pattern repeats for Skelly (1),
		// CrystalDrake (2), Walker (3), Bitch (4) and Death (5).
		if (sc.DarkAuraLocked == true) {
			sp.LockedCards[0].gameObject.SetActive (true);
			sp.UnlockedCards [0].gameObject.SetActive (false);
		} else if (sc.DarkAuraLocked == false) {
			sp.LockedCards[0].gameObject.SetActive (false);
			sp.UnlockedCards [0].gameObject.SetActive (true);
		}

		if (sc.SkellyLocked == true) {
			sp.LockedCards[1].gameObject.SetActive (true);
			sp.UnlockedCards [1].gameObject.SetActive (false);
		} else if (sc.SkellyLocked == false) {
			sp.LockedCards[1].gameObject.SetActive (false);
			sp.UnlockedCards [1].gameObject.SetActive (true);
		}

		if (sc.CrystalDrakeLocked == true) {
			sp.LockedCards[2].gameObject.SetActive (true);
			sp.UnlockedCards [2].gameObject.SetActive (false);
		} else if (sc.CrystalDrakeLocked == false) {
			sp.LockedCards[2].gameObject.SetActive (false);
			sp.UnlockedCards [2].gameObject.SetActive (true);
		}

		if (sc.WalkerLocked == true) {
			sp.LockedCards[3].gameObject.SetActive (true);
			sp.UnlockedCards [3].gameObject.SetActive (false);
		} else if (sc.WalkerLocked == false) {
			sp.LockedCards[3].gameObject.SetActive (false);
			sp.UnlockedCards [3].gameObject.SetActive (true);
		}

		if (sc.BitchLocked == true) {
			sp.LockedCards[4].gameObject.SetActive (true);
			sp.UnlockedCards [4].gameObject.SetActive (false);
		} else if (sc.BitchLocked == false) {
			sp.LockedCards[4].gameObject.SetActive (false);
			sp.UnlockedCards [4].gameObject.SetActive (true);
		}

		if (sc.DeathLocked == true) {
			sp.LockedCards[5].gameObject.SetActive (true);
			sp.UnlockedCards [5].gameObject.SetActive (false);
		} else if (sc.DeathLocked == false) {
			sp.LockedCards[5].gameObject.SetActive (false);
			sp.UnlockedCards [5].gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Sets each of the ten story entries to one of three states. Watched shows the story and
	/// ability. Unwatched shows a prompt and a video button. Locked shows a "Locked" label and
	/// hides both buttons. Entries 0 to 3 have only the watched and unwatched states. Entries 4 to
	/// 9 also require the matching sc lock to be false, and they fall into the locked state
	/// otherwise.
	/// </summary>
	public void checkWatched()
	{
		// Entries 0 to 3 never change fontSize or alignment, so those keep the values set in the
		// scene.
		if (Items.v1 == true) 
		{
			Items.Locks [0].gameObject.SetActive (false);
			Items.Bio[0].gameObject.SetActive (true);
			// Copies text, colour, font and line spacing from the hidden CardStories entry into
			// the visible CardInformation entry, so CardStories acts as the template for both
			// content and style.
			Items.CardInformation [0].text = Items.CardStories [0].text;
			Items.CardInformation [0].color = Items.CardStories[0].color;
			Items.CardInformation [0].font = Items.CardStories[0].font;
			Items.CardInformation [0].lineSpacing = Items.CardStories[0].lineSpacing;
			Items.Ability [0].gameObject.SetActive (true);
			// While a story is watched, its video button is hidden, so the button appears only in
			// the unwatched state.
			Items.CardVideoButtons [0].gameObject.SetActive (false);
		} 
		else if (Items.v1 == false) 
		{
			Items.Locks [0].gameObject.SetActive (true);
			Items.Bio[0].gameObject.SetActive (false);
			// Only the text differs from the watched branch; the styling still comes from
			// CardStories[0], so the prompt matches the story's appearance.
			Items.CardInformation [0].text = "Watch a video to know how the “Grim” joined the war";
			Items.CardInformation [0].color = Items.CardStories[0].color;
			Items.CardInformation [0].font = Items.CardStories[0].font;
			Items.CardInformation [0].lineSpacing = Items.CardStories[0].lineSpacing;
			Items.Ability [0].gameObject.SetActive (false);
			Items.CardVideoButtons [0].gameObject.SetActive (true);
		}

		if (Items.v2 == true) 
		{
			Items.Locks [1].gameObject.SetActive (false);
			Items.Bio[1].gameObject.SetActive (true);
			Items.CardInformation [1].text = Items.CardStories [1].text;
			Items.CardInformation [1].color = Items.CardStories[1].color;
			Items.CardInformation [1].font = Items.CardStories[1].font;
			Items.CardInformation [1].lineSpacing = Items.CardStories[1].lineSpacing;
			Items.Ability [1].gameObject.SetActive (true);
			Items.CardVideoButtons [1].gameObject.SetActive (false);
		} 
		else if (Items.v2 == false) 
		{
			Items.Locks [1].gameObject.SetActive (true);
			Items.Bio[1].gameObject.SetActive (false);
			Items.CardInformation [1].text = "Watch a video to know how the “Hell Slinger” joined the war";
			Items.CardInformation [1].color = Items.CardStories[1].color;
			Items.CardInformation [1].font = Items.CardStories[1].font;
			Items.CardInformation [1].lineSpacing = Items.CardStories[1].lineSpacing;
			Items.Ability [1].gameObject.SetActive (false);
			Items.CardVideoButtons [1].gameObject.SetActive (true);
		}

		if (Items.v3 == true) 
		{
			Items.Locks [2].gameObject.SetActive (false);
			Items.Bio[2].gameObject.SetActive (true);
			Items.CardInformation [2].text = Items.CardStories [2].text;
			Items.CardInformation [2].color = Items.CardStories[2].color;
			Items.CardInformation [2].font = Items.CardStories[2].font;
			Items.CardInformation [2].lineSpacing = Items.CardStories[2].lineSpacing;
			Items.Ability [2].gameObject.SetActive (true);
			Items.CardVideoButtons [2].gameObject.SetActive (false);
		} 
		else if (Items.v3 == false) 
		{
			Items.Locks [2].gameObject.SetActive (true);
			Items.Bio[2].gameObject.SetActive (false);
			Items.CardInformation [2].text = "Watch a video to know how the “Fireball” joined the war";
			Items.CardInformation [2].color = Items.CardStories[2].color;
			Items.CardInformation [2].font = Items.CardStories[2].font;
			Items.CardInformation [2].lineSpacing = Items.CardStories[2].lineSpacing;
			Items.Ability [2].gameObject.SetActive (false);
			Items.CardVideoButtons [2].gameObject.SetActive (true);
		}

		if (Items.v4 == true) 
		{
			Items.Locks [3].gameObject.SetActive (false);
			Items.Bio[3].gameObject.SetActive (true);
			Items.CardInformation [3].text = Items.CardStories [3].text;
			Items.CardInformation [3].color = Items.CardStories[3].color;
			Items.CardInformation [3].font = Items.CardStories[3].font;
			Items.CardInformation [3].lineSpacing = Items.CardStories[3].lineSpacing;
			Items.Ability [3].gameObject.SetActive (true);
			Items.CardVideoButtons [3].gameObject.SetActive (false);
		} 
		else if (Items.v4 == false) 
		{
			Items.Locks [3].gameObject.SetActive (true);
			Items.Bio[3].gameObject.SetActive (false);
			Items.CardInformation [3].text = "Watch a video to know how the “Punisher” joined the war";
			Items.CardInformation [3].color = Items.CardStories[3].color;
			Items.CardInformation [3].font = Items.CardStories[3].font;
			Items.CardInformation [3].lineSpacing = Items.CardStories[3].lineSpacing;
			Items.Ability [3].gameObject.SetActive (false);
			Items.CardVideoButtons [3].gameObject.SetActive (true);
		}

		// Item index 4 is tied to sc.DarkAuraLocked, which is also sp index 0 in checkUnlocked.
		// With v5 true and the card unlocked, the full story shows.
		if (Items.v5 == true && sc.DarkAuraLocked == false) 
		{
			Items.Locks [4].gameObject.SetActive (false);
			Items.Bio[4].gameObject.SetActive (true);
			Items.CardInformation [4].text = Items.CardStories [4].text;
			Items.CardInformation [4].color = Items.CardStories[4].color;
			Items.CardInformation [4].font = Items.CardStories[4].font;
			Items.CardInformation [4].lineSpacing = Items.CardStories[4].lineSpacing;
			Items.CardInformation [4].fontSize = Items.CardStories[4].fontSize;
			Items.CardInformation [4].alignment = Items.CardStories[4].alignment;
			Items.Ability [4].gameObject.SetActive (true);
			Items.CardVideoButtons [4].gameObject.SetActive (false);
		} 
		else if (Items.v5 == false && sc.DarkAuraLocked == false) 
		{
			Items.Locks [4].gameObject.SetActive (true);
			Items.Bio[4].gameObject.SetActive (false);
			Items.CardInformation [4].text = "Watch a video to know how the “Dark Aura” joined the war";
			Items.CardInformation [4].color = Items.CardStories[4].color;
			Items.CardInformation [4].font = Items.CardStories[4].font;
			Items.CardInformation [4].lineSpacing = Items.CardStories[4].lineSpacing;
			Items.CardInformation [4].fontSize = Items.CardStories[4].fontSize;
			Items.CardInformation [4].alignment = Items.CardStories[4].alignment;
			Items.Ability [4].gameObject.SetActive (false);
			Items.CardVideoButtons [4].gameObject.SetActive (true);
		} 
		else 
		{
			// Reached whenever DarkAuraLocked is true, whatever the value of v5. So a watched flag
			// has no visible effect until the card unlocks.
			Items.Locks [4].gameObject.SetActive (true);
			Items.Bio [4].gameObject.SetActive (false);
			// The locked branches set size 100 and MiddleCenter; the watched and unwatched branches
			// take both back from the story text once the card unlocks. The leading spaces are part
			// of the displayed string and shift the word within the centred box.
			Items.CardInformation [4].text = "                                   Locked";
			Items.CardInformation [4].color = Items.CardStories [4].color;
			Items.CardInformation [4].fontSize = 100;
			Items.CardInformation [4].alignment = TextAnchor.MiddleCenter;
			Items.CardInformation [4].font = Items.CardStories [4].font;
			Items.CardInformation [4].lineSpacing = Items.CardStories [4].lineSpacing;
			Items.Ability [4].gameObject.SetActive (false);
			Items.CardVideoButtons [4].gameObject.SetActive (false);
		}

		// Item index 5 is gated by SkellyLocked, matching sp index 1.
		if (Items.v6 == true && sc.SkellyLocked == false) 
		{
			Items.Locks [5].gameObject.SetActive (false);
			Items.Bio[5].gameObject.SetActive (true);
			Items.CardInformation [5].text = Items.CardStories [5].text;
			Items.CardInformation [5].color = Items.CardStories[5].color;
			Items.CardInformation [5].font = Items.CardStories[5].font;
			Items.CardInformation [5].lineSpacing = Items.CardStories[5].lineSpacing;
			Items.CardInformation [5].fontSize = Items.CardStories[5].fontSize;
			Items.CardInformation [5].alignment = Items.CardStories[5].alignment;
			Items.Ability [5].gameObject.SetActive (true);
			Items.CardVideoButtons [5].gameObject.SetActive (false);
		}
		else if (Items.v6 == false && sc.SkellyLocked == false) 
		{
			Items.Locks [5].gameObject.SetActive (true);
			Items.Bio[5].gameObject.SetActive (false);
			Items.CardInformation [5].text = "Watch a video to know how the “Skelly” joined the war";
			Items.CardInformation [5].color = Items.CardStories[5].color;
			Items.CardInformation [5].font = Items.CardStories[5].font;
			Items.CardInformation [5].lineSpacing = Items.CardStories[5].lineSpacing;
			Items.CardInformation [5].fontSize = Items.CardStories[5].fontSize;
			Items.CardInformation [5].alignment = Items.CardStories[5].alignment;
			Items.Ability [5].gameObject.SetActive (false);
			Items.CardVideoButtons [5].gameObject.SetActive (true);
		} 
		else 
		{
			Items.Locks [5].gameObject.SetActive (true);
			Items.Bio [5].gameObject.SetActive (false);
			Items.CardInformation [5].text = "                                   Locked";
			Items.CardInformation [5].color = Items.CardStories [5].color;
			Items.CardInformation [5].fontSize = 100;
			Items.CardInformation [5].alignment = TextAnchor.MiddleCenter;
			Items.CardInformation [5].font = Items.CardStories [5].font;
			Items.CardInformation [5].lineSpacing = Items.CardStories [5].lineSpacing;
			Items.Ability [5].gameObject.SetActive (false);
			Items.CardVideoButtons [5].gameObject.SetActive (false);
		}

		// Item index 6 is gated by CrystalDrakeLocked, matching sp index 2.
		if (Items.v7 == true && sc.CrystalDrakeLocked == false) 
		{
			Items.Locks [6].gameObject.SetActive (false);
			Items.Bio[6].gameObject.SetActive (true);
			Items.CardInformation [6].text = Items.CardStories [6].text;
			Items.CardInformation [6].color = Items.CardStories[6].color;
			Items.CardInformation [6].font = Items.CardStories[6].font;
			Items.CardInformation [6].lineSpacing = Items.CardStories[6].lineSpacing;
			Items.CardInformation [6].fontSize = Items.CardStories[6].fontSize;
			Items.CardInformation [6].alignment = Items.CardStories[6].alignment;
			Items.Ability [6].gameObject.SetActive (true);
			Items.CardVideoButtons [6].gameObject.SetActive (false);
		} 
		else if (Items.v7 == false && sc.CrystalDrakeLocked == false) 
		{
			Items.Locks [6].gameObject.SetActive (true);
			Items.Bio[6].gameObject.SetActive (false);
			Items.CardInformation [6].text = "Watch a video to know how the “Crystal Drake” joined the war";
			Items.CardInformation [6].color = Items.CardStories[6].color;
			Items.CardInformation [6].font = Items.CardStories[6].font;
			Items.CardInformation [6].lineSpacing = Items.CardStories[6].lineSpacing;
			Items.CardInformation [6].fontSize = Items.CardStories[6].fontSize;
			Items.CardInformation [6].alignment = Items.CardStories[6].alignment;
			Items.Ability [6].gameObject.SetActive (false);
			Items.CardVideoButtons [6].gameObject.SetActive (true);
		} 
		else 
		{
			Items.Locks [6].gameObject.SetActive (true);
			Items.Bio[6].gameObject.SetActive (false);
			Items.CardInformation [6].text = "                                   Locked";
			Items.CardInformation [6].color = Items.CardStories[6].color;
			Items.CardInformation [6].fontSize = 100;
			Items.CardInformation [6].alignment = TextAnchor.MiddleCenter;
			Items.CardInformation [6].font = Items.CardStories[6].font;
			Items.CardInformation [6].lineSpacing = Items.CardStories[6].lineSpacing;
			Items.Ability [6].gameObject.SetActive (false);
			Items.CardVideoButtons [6].gameObject.SetActive (false);
		}

		// Item index 7 is gated by WalkerLocked, matching sp index 3.
		if (Items.v8 == true && sc.WalkerLocked == false) 
		{
			Items.Locks [7].gameObject.SetActive (false);
			Items.Bio[7].gameObject.SetActive (true);
			Items.CardInformation [7].text = Items.CardStories [7].text;
			Items.CardInformation [7].color = Items.CardStories[7].color;
			Items.CardInformation [7].font = Items.CardStories[7].font;
			Items.CardInformation [7].lineSpacing = Items.CardStories[7].lineSpacing;
			Items.CardInformation [7].fontSize = Items.CardStories[7].fontSize;
			Items.CardInformation [7].alignment = Items.CardStories[7].alignment;
			Items.Ability [7].gameObject.SetActive (true);
			Items.CardVideoButtons [7].gameObject.SetActive (false);
		}
		else if (Items.v8 == false && sc.WalkerLocked == false) 
		{
			Items.Locks [7].gameObject.SetActive (true);
			Items.Bio[7].gameObject.SetActive (false);
			Items.CardInformation [7].text = "Watch a video to know how the “Walker” joined the war";
			Items.CardInformation [7].color = Items.CardStories[7].color;
			Items.CardInformation [7].font = Items.CardStories[7].font;
			Items.CardInformation [7].lineSpacing = Items.CardStories[7].lineSpacing;
			Items.CardInformation [7].fontSize = Items.CardStories[7].fontSize;
			Items.CardInformation [7].alignment = Items.CardStories[7].alignment;
			Items.Ability [7].gameObject.SetActive (false);
			Items.CardVideoButtons [7].gameObject.SetActive (true);
		} 
		else 
		{
			Items.Locks [7].gameObject.SetActive (true);
			Items.Bio [7].gameObject.SetActive (false);
			Items.CardInformation [7].text = "                                   Locked";
			Items.CardInformation [7].color = Items.CardStories [7].color;
			Items.CardInformation [7].fontSize = 100;
			Items.CardInformation [7].alignment = TextAnchor.MiddleCenter;
			Items.CardInformation [7].font = Items.CardStories [7].font;
			Items.CardInformation [7].lineSpacing = Items.CardStories [7].lineSpacing;
			Items.Ability [7].gameObject.SetActive (false);
			Items.CardVideoButtons [7].gameObject.SetActive (false);
		}

		// Item index 8 is gated by BitchLocked, matching sp index 4.
		if (Items.v9 == true && sc.BitchLocked == false) 
		{
			Items.Locks [8].gameObject.SetActive (false);
			Items.Bio[8].gameObject.SetActive (true);
			Items.CardInformation [8].text = Items.CardStories [8].text;
			Items.CardInformation [8].color = Items.CardStories[8].color;
			Items.CardInformation [8].font = Items.CardStories[8].font;
			Items.CardInformation [8].lineSpacing = Items.CardStories[8].lineSpacing;
			Items.CardInformation [8].fontSize = Items.CardStories[8].fontSize;
			Items.CardInformation [8].alignment = Items.CardStories[8].alignment;
			Items.Ability [8].gameObject.SetActive (true);
			Items.CardVideoButtons [8].gameObject.SetActive (false);
		}
		else if (Items.v9 == false && sc.BitchLocked == false) 
		{
			Items.Locks [8].gameObject.SetActive (true);
			Items.Bio[8].gameObject.SetActive (false);
			Items.CardInformation [8].text = "Watch a video to know how the “Cut Throat Witch” joined the war";
			Items.CardInformation [8].color = Items.CardStories[8].color;
			Items.CardInformation [8].font = Items.CardStories[8].font;
			Items.CardInformation [8].lineSpacing = Items.CardStories[8].lineSpacing;
			Items.CardInformation [8].fontSize = Items.CardStories[8].fontSize;
			Items.CardInformation [8].alignment = Items.CardStories[8].alignment;
			Items.Ability [8].gameObject.SetActive (false);
			Items.CardVideoButtons [8].gameObject.SetActive (true);
		} 
		else 
		{
			Items.Locks [8].gameObject.SetActive (true);
			Items.Bio [8].gameObject.SetActive (false);
			Items.CardInformation [8].text = "                                   Locked";
			Items.CardInformation [8].color = Items.CardStories [8].color;
			Items.CardInformation [8].fontSize = 100;
			Items.CardInformation [8].alignment = TextAnchor.MiddleCenter;
			Items.CardInformation [8].font = Items.CardStories [8].font;
			Items.CardInformation [8].lineSpacing = Items.CardStories [8].lineSpacing;
			Items.Ability [8].gameObject.SetActive (false);
			Items.CardVideoButtons [8].gameObject.SetActive (false);
		}

		// Item index 9 is gated by DeathLocked, matching sp index 5.
		if (Items.v10 == true && sc.DeathLocked == false) 
		{
			Items.Locks [9].gameObject.SetActive (false);
			Items.Bio[9].gameObject.SetActive (true);
			Items.CardInformation [9].text = Items.CardStories [9].text;
			Items.CardInformation [9].color = Items.CardStories[9].color;
			Items.CardInformation [9].font = Items.CardStories[9].font;
			Items.CardInformation [9].lineSpacing = Items.CardStories[9].lineSpacing;
			Items.CardInformation [9].fontSize = Items.CardStories[9].fontSize;
			Items.CardInformation [9].alignment = Items.CardStories[9].alignment;
			Items.Ability [9].gameObject.SetActive (true);
			Items.CardVideoButtons [9].gameObject.SetActive (false);
		}
		else if (Items.v10 == false && sc.DeathLocked == false) 
		{
			Items.Locks [9].gameObject.SetActive (true);
			Items.Bio[9].gameObject.SetActive (false);
			Items.CardInformation [9].text = "Watch a video to know how the “Death” joined the war";
			Items.CardInformation [9].color = Items.CardStories[9].color;
			Items.CardInformation [9].font = Items.CardStories[9].font;
			Items.CardInformation [9].lineSpacing = Items.CardStories[9].lineSpacing;
			Items.CardInformation [9].fontSize = Items.CardStories[9].fontSize;
			Items.CardInformation [9].alignment = Items.CardStories[9].alignment;
			Items.Ability [9].gameObject.SetActive (false);
			Items.CardVideoButtons [9].gameObject.SetActive (true);
		} 
		else 
		{
			Items.Locks [9].gameObject.SetActive (true);
			Items.Bio [9].gameObject.SetActive (false);
			Items.CardInformation [9].text = "                                   Locked";
			Items.CardInformation [9].color = Items.CardStories [9].color;
			Items.CardInformation [9].fontSize = 100;
			Items.CardInformation [9].alignment = TextAnchor.MiddleCenter;
			Items.CardInformation [9].font = Items.CardStories [9].font;
			Items.CardInformation [9].lineSpacing = Items.CardStories [9].lineSpacing;
			Items.Ability [9].gameObject.SetActive (false);
			Items.CardVideoButtons [9].gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// maxOn sets open to true and maxOff sets it to false. Nothing else in this class reads or
	/// writes open.
	/// </summary>
	public void maxOn()
	{
		open = true;
	}

	public void maxOff()
	{
		open = false;
	}
}
