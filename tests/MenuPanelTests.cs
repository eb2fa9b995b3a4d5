/*
 * Drives the menu panels of the GamePlay scene: the store with its upgrade bar, price steps and
 * purchases, the story cards, the credits scroll and the blue gem. Each test starts from prefs
 * that set the level, wisps, unlocked enemies or purchases it needs. It clicks objects by name and
 * reads fill amounts, texts and saved prefs back, often after a wait that lets an animation
 * finish.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Jobs 14 to 17: store, story cards, credits, gems.
public class MenuPanelTests : GameTest
{
	/// <summary>
	/// The image's fill from 0 to 1, checked within ranges because the bars animate toward their
	/// targets.
	/// </summary>
	static float Fill(string name) { return Find<Image>(name).fillAmount; }
	static string Text(string name) { return Find<Text>(name).text; }

	[Fact]
	public void StoreOpensUpgradesAndAnswersUnpaid()
	{
		// Level 1 with 10 wisps: the free step can be taken, but the paid one after it costs 20,
		// more than is held.
		Start("GamePlay", Int("HandLevel", 1), Int("TotalWispsCollected", 10));
		Play("wait 1", "click StoreButton", "wait 1");
		// The first step fills on opening, the next one is free; then 10 wisps cannot pay 20.
		Assert.InRange(Fill("RedFill"), 0.2f, 0.25f);
		Assert.Equal("20", Text("UpgradePrice"));
		// The first click takes the free step, so the bar reaches two fifths and the saved step is
		// 2; the second click cannot pay 20, so the wisps stay at 10.
		Play("click UpgradeButton", "wait 1", "click UpgradeButton", "wait 1");
		Assert.InRange(Fill("RedFill"), 0.4f, 0.45f);
		Assert.Equal(2, PlayerPrefs.GetInt("HandUpgradeStep"));
		Assert.Equal("10", Text("StoreWisps"));
		// Without approval the purchase fails and restoring is refused on this platform, and the
		// wisps are unchanged.
		string printed = Play("click BuyWispsButton", "click Buy100Wisps", "click RestorePurchases");
		Assert.Contains("[purchasing] 100wisps: not paid", printed);
		Assert.Contains("OnPurchaseFailed: FAIL. Product: '100wisps'", printed);
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", printed);
		Assert.Equal(10, PlayerPrefs.GetInt("TotalWispsCollected"));
		Play("click StoreBack");
		Assert.False(Object("StoreCanvas").activeSelf);
		// The buy panel, still open, closes when play starts.
		Play("click Play", "wait 2");
		Assert.False(Object("BuyWisps").activeSelf);
	}

	[Fact]
	public void ApprovedPurchasesAddWispsAndDoubleFlick()
	{
		// Level 5 keeps 100 wisps under its threshold, so the level check leaves them whole.
		Start("GamePlay", Int("HandLevel", 5), Int("FirstInit", 1));
		// The flag is static, so finally clears it even when an assertion throws, and later tests
		// see unpaid purchases again.
		UnityPurchasing.ApproveForTest = true;
		try
		{
			// One run of clicks buys 100 wisps and the double flick; the menu shows the wisps, and
			// the saved flag turns on the hand's BuyDoubleClick.
			string printed = Play("wait 1", "click StoreButton", "click BuyWispsButton", "click Buy100Wisps", "click BuyDoubleFlick", "wait 0.1");
			Assert.Contains("Congrats you bought 100 Wisps!!", printed);
			Assert.Equal(100, PlayerPrefs.GetInt("TotalWispsCollected"));
			Assert.Equal("100", Text("MenuWisps"));
			Assert.Equal(1, PlayerPrefs.GetInt("PurchaseDoubleFlick"));
			Assert.True(HandBehaviour.Instance.BuyDoubleClick);
			Assert.False(Object("BuyDoubleFlick").activeSelf);
			Assert.True(Object("DoubleFlickPurchased").activeSelf);
		}
		finally { UnityPurchasing.ApproveForTest = false; }
	}

	[Fact]
	public void UpgradeChargesThePriceStepsAndRaisesTheLevelAfterTheLast()
	{
		// 390 wisps pay every price up to the level-up: 20, 50 and 100 leave 220.
		Start("GamePlay", Int("HandLevel", 1), Int("FirstInit", 1), Int("TotalWispsCollected", 390));
		// This click takes the free step 2.
		Play("wait 1", "click StoreButton", "wait 1", "click UpgradeButton", "wait 1");
		Play("wait 0.1", "click UpgradeButton", "wait 0.1", "click UpgradeButton", "wait 1");
		// A click while the step fills buys nothing: one charge of 20, the next price shown.
		Assert.Equal("370", Text("StoreWisps"));
		Assert.Equal("50", Text("UpgradePrice"));
		Assert.Equal(3, PlayerPrefs.GetInt("HandUpgradeStep"));
		// 50 more buys step 4: 320 left, price 100, and the level is still 1.
		Play("wait 0.1", "click UpgradeButton", "wait 1");
		Assert.Equal("320", Text("StoreWisps"));
		Assert.Equal("100", Text("UpgradePrice"));
		Assert.Equal(1, PlayerPrefs.GetInt("HandLevel"));
		// Paying 100 finishes the level: 220 left, price 200, level 2 and the step back to 0. The
		// 1.5 s wait lets the level change finish.
		Play("click UpgradeButton", "wait 1.5");
		Assert.Equal("220", Text("StoreWisps"));
		Assert.Equal(220, PlayerPrefs.GetInt("TotalWispsCollected"));
		Assert.Equal("200", Text("UpgradePrice"));
		Assert.Equal(2, PlayerPrefs.GetInt("HandLevel"));
		Assert.Equal(0, PlayerPrefs.GetInt("HandUpgradeStep"));
		// The saved step too, so that a relaunch starts the new level at its first step.
		Assert.Equal(0f, PlayerPrefs.GetFloat("CS"));
		// The next click empties the bar and the power bar rises to the new level.
		Assert.InRange(Fill("PowerFill"), 0.14f, 0.17f);
		// The red bar empties and the power bar rises by about a seventh, from about 0.14 at level
		// 1 to about 0.29 at level 2.
		Play("click UpgradeButton", "wait 1");
		Assert.Equal(0f, Fill("RedFill"));
		Assert.InRange(Fill("PowerFill"), 0.28f, 0.31f);
	}

	[Fact]
	public void PowerBarFollowsTheLevelAndSavedDoubleFlickShowsBought()
	{
		Start("GamePlay", Int("HandLevel", 3), Int("FirstInit", 1), Int("PurchaseDoubleFlick", 1));
		Play("wait 1", "click StoreButton", "wait 1.2");
		// Level 3 of seven fills 3/7 of the power bar, about 0.43.
		Assert.InRange(Fill("PowerFill"), 3f / 7, 3f / 7 + 0.02f);
		Assert.False(Object("BuyDoubleFlick").activeSelf);
		Assert.Equal("purchased", Text("DoubleFlickPurchased"));
		Assert.True(Object("DoubleFlickLite").activeSelf);
		// The store hand flicks twice, rests, then is ready again.
		storeHandFlick hand = Find<storeHandFlick>("StoreHand");
		Assert.Equal(1, hand.flickCount);
		Play("wait 0.5");
		Assert.True(hand.DoneDoubleFlick);
		Play("wait 1.5");
		Assert.False(hand.DoneDoubleFlick);
		Assert.Equal(0, hand.flickCount);
	}

	[Fact]
	public void CardOpensAndClosesWithSoundAndBanner()
	{
		// UnlockedEnemies 2 reaches the Dark Aura card, Card5.
		Start("GamePlay", Int("UnlockedEnemies", 2));
		Play("wait 1", "click StoryButton", "wait 0.6", "click ShowCards", "wait 0.6");
		AudioSource sound = Find<AudioSource>("CardAnimationSound");
		// Opening plays the card sound, shows a banner, moves the card under CardHolder and shows
		// the background and the explosion. Closing stops the sound first, plays it again about
		// 0.4 s later and puts the card back under CardSlots.
		string printed = Play("click Card5/Open", "wait 0.3");
		Assert.Contains("[ads] banner loaded", printed);
		Assert.True(sound.isPlaying);
		Assert.Equal("CardHolder", Object("Card5").transform.parent.name);
		Assert.True(Object("CardBackground").activeSelf);
		Assert.True(Object("Card5/Explosion").activeSelf);
		Play("wait 1", "click Card5/Open", "wait 0.2");
		Assert.False(Object("Card5/Explosion").activeSelf);
		Assert.False(sound.isPlaying);
		Play("wait 0.4");
		Assert.True(sound.isPlaying);
		Assert.Equal("CardSlots", Object("Card5").transform.parent.name);
		Assert.False(Object("CardBackground").activeSelf);
		// Closing the story panel hides the banner and both card canvases.
		printed = Play("click CloseStory", "wait 0.6");
		Assert.Contains("[ads] banner hidden", printed);
		Assert.False(Object("CardPanel").activeSelf);
		Assert.False(Object("CardPlacementCanvas").activeSelf);
	}

	[Fact]
	public void CardsLockByStoryReachedAndShowWatchedOrNot()
	{
		// UnlockedEnemies 3 reaches Card6, so Card7 and the cards after it are locked.
		Start("GamePlay", Int("UnlockedEnemies", 3));
		Play("wait 1", "click StoryButton", "wait 0.6", "click ShowCards", "wait 0.1");
		// Watched and always open, not watched; watched and reached, reached but not watched, not reached.
		Assert.StartsWith("How the Grim", Text("Card1/Info"));
		Assert.True(Object("Card1/Ability").activeSelf);
		Assert.StartsWith("Watch a video to know how the “Hell Slinger”", Text("Card2/Info"));
		Assert.True(Object("Card2/WatchVideo").activeSelf);
		Assert.StartsWith("How the Dark Aura", Text("Card5/Info"));
		Assert.StartsWith("Watch a video to know how the “Skelly”", Text("Card6/Info"));
		Assert.EndsWith(" Locked", Text("Card7/Info"));
		Assert.False(Object("Card7/WatchVideo").activeSelf);
		Assert.True(Object("Card6/UnlockedFace").activeSelf);
		Assert.False(Object("Card6/LockedFace").activeSelf);
		Assert.True(Object("Card7/LockedFace").activeSelf);
		Assert.True(Object("Card10/LockedFace").activeSelf);
		// Reaching the last tier unlocks Death; a save that never reached tier 2 keeps the Dark Aura locked.
		PlayerPrefs.SetInt("UnlockedEnemies", 7);
		Play("wait 0.1");
		Assert.StartsWith("Watch a video to know how the “Death”", Text("Card10/Info"));
		Assert.True(Object("Card10/UnlockedFace").activeSelf);
		// Once unlocked, the Death card's info text is not at font size 100.
		Assert.NotEqual(100, Find<Text>("Card10/Info").fontSize);
		PlayerPrefs.SetInt("UnlockedEnemies", 1);
		Play("wait 0.1");
		Assert.EndsWith(" Locked", Text("Card5/Info"));
		Assert.True(Object("Card5/LockedFace").activeSelf);
	}

	[Fact]
	public void CreditsScrollDownAndStopWhileTouched()
	{
		Start("GamePlay");
		// Opening credits hides the settings panel; 1 s in, the list sits between 0.7 and 0.8 of
		// its scroll range.
		Play("wait 1", "click SettingsOpen", "wait 0.6", "click CreditsButton", "wait 1");
		Assert.False(Object("Settings").activeSelf);
		ScrollRect list = Find<ScrollRect>("CreditsList");
		Assert.InRange(list.verticalNormalizedPosition, 0.7f, 0.8f);
		// While touched, the list holds still for a second; once released, it reaches the bottom,
		// 0, within 4 s.
		Play("click CreditsTouchDown", "wait 1");
		Assert.InRange(list.verticalNormalizedPosition, 0.7f, 0.8f);
		Play("click CreditsTouchUp", "wait 4");
		Assert.InRange(list.verticalNormalizedPosition, -0.01f, 0f);
		Play("click CreditsBack", "wait 0.6");
		Assert.False(Object("Credits").activeSelf);
	}

	[Fact]
	public void GemFliesOutAndATappedOneCountsAfterADelay()
	{
		Start("GamePlay");
		// A made gem is at full scale at one of three spots: (-3, 2), (0, 3) or (3, 2).
		Play("wait 1", "click MakeGem", "wait 1");
		GameObject gem = Object("BlueGem(Clone)");
		Assert.InRange(Vector3.Distance(gem.transform.localScale, Vector3.one), 0, 0.01f);
		Assert.Contains(new[] { new Vector3(-3, 2, 0), new Vector3(0, 3, 0), new Vector3(3, 2, 0) }, p => Vector3.Distance(p, gem.transform.position) < 0.01f);
		Vector3 icon = Object("BlueGemIcon").transform.position;
		float away = Vector3.Distance(gem.transform.position, icon);
		// A tapped gem flies to the icon. The count still reads 0 at 0.6 s and reads 1 at 0.8 s,
		// when the gem is within a quarter of its first distance.
		Play("click BlueGem(Clone)", "wait 0.6");
		Assert.Equal("0", Text("BlueGems"));
		Play("wait 0.2");
		Assert.Equal("1", Text("BlueGems"));
		Assert.InRange(Vector3.Distance(gem.transform.position, icon), 0, away * 0.25f);
		Play("wait 0.3");
		// Unity's == null is true once the object is destroyed, which has happened 1.1 s after the
		// tap.
		Assert.True(gem == null);
		// Untouched, a gem shrinks away after 4 s.
		Play("click MakeGem", "wait 3.9");
		gem = Object("BlueGem(Clone)");
		Assert.NotNull(gem);
		Play("wait 0.7");
		Assert.True(gem == null);
		// The gem that shrank away adds nothing to the count.
		Assert.Equal("1", Text("BlueGems"));
	}
}
