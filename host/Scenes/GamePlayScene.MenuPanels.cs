/*
 * Builds the menu's store, story-card, credits and gem panels on menu objects made elsewhere,
 * adding components and buttons whose handlers run in the order listed. MenuPanels runs the four
 * builders in turn. They share Menu, Sounds and the canvases, and publish the components they add
 * through static fields. The store's upgrade bar and the PowerUpgrade hold references to each
 * other. The card loop fills parallel lists kept by card index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// The menu's panels: the store, the story cards, the credits and the gems (jobs 14 to 17).
public static partial class GamePlayScene
{
	/// <summary>
	/// Each of these fields is set once when MenuPanels runs, so other parts can reach the added
	/// components.
	/// </summary>
	public static PowerUpgrade StorePower;
	public static TransactionPanel BuyPanel;
	public static ScrollCanvas CardsScroll;
	public static StoryPanel StoryCards;
	public static CreditsScroll CreditsScroller;
	public static GemEffectScript GemEffect;
	public static PlayerStatsScript GemStats;

	/// <summary>
	/// There is one name per card, in card order. MenuCards reads it by index 0 to 9, so it must
	/// hold at least ten names.
	/// </summary>
	static readonly string[] StoryCardNames = { "Grim", "Hell Slinger", "Fireball", "Punisher", "Dark Aura", "Skelly", "Crystal Drake", "Walker", "Cut Throat Witch", "Death" };

	static partial void MenuPanels()
	{
		MenuStore();
		MenuCards();
		MenuCredits();
		MenuGems();
	}

	static void MenuStore()
	{
		GameObject top = Menu.TopPanel.gameObject;
		// The store opens before the double-flick condition is checked, and the sound plays last.
		Button("StoreButton", top, Menu.StoreOn, Store.CheckDoubleFlick_Cond, Sounds.Button_Sound);
		Button("StoreBack", StoreCanvas, Menu.StoreOff, Sounds.Button_Sound);

		// The bars start empty; the upgrade button fills the next step, and after a level's last step restarts it.
		Upgrade.redfill.fillAmount = Upgrade.health.fillAmount = Upgrade.damage.fillAmount = 0;
		StorePower = Obj("PowerBar", StoreCanvas).Add<PowerUpgrade>();
		StorePower.powerfill = Picture("PowerFill", StorePower.gameObject);
		StorePower.powerfill.fillAmount = 0;
		// StorePower.HL and Upgrade.pu point at each other, and both are set before the upgrade
		// button exists.
		StorePower.HL = Upgrade;
		StorePower.speed = 0.5f;
		StorePower.totalSteps = 7;
		Upgrade.pu = StorePower;
		// One click runs Upgrade.setFill first, then StorePower.setFill.
		Button("UpgradeButton", Upgrade.gameObject, Upgrade.setFill, StorePower.setFill);

		// The buy-wisps panel slides in over the menu; its closing clip hides it.
		GameObject buy = Menu.BuyWisps;
		BuyPanel = buy.Add<TransactionPanel>();
		SettingsOpt buyPanel = buy.Add<SettingsOpt>();
		// When BUYWISPS goes false the closing clip plays, and half a second in its Off event
		// hides the panel.
		BuyPanel.TransactionAnim = Anim(buy).On("!BUYWISPS", 0.5f, "Off");
		// Opening turns the panel on, then sets BUYWISPS true so the slide-in clip plays, then
		// plays the transaction sound.
		Button("BuyWispsButton", StoreCanvas, buyPanel.On, () => BuyPanel.TransactionAnim.SetBool("BUYWISPS", true), Sounds.TransactionPanelSound.Play);
		Button("Buy100Wisps", buy, Store.Buy100Wisps);
		Button("Buy200Wisps", buy, Store.Buy200Wisps);
		Button("Buy500Wisps", buy, Store.Buy500Wisps);
		Button("Buy1000Wisps", buy, Store.Buy1000Wisps);
		Button("RestorePurchases", buy, Store.RestorePurchases);
		Button("CloseBuyWisps", buy, BuyPanel.OnDisableAnimator, Sounds.Button_Sound);

		// The store hand shows the double flick each time the store opens.
		Animator handAnim = AnimObj("StoreHand", StoreCanvas)
			.On(null, 1f, "SetFlickAgain").On("FlickAgain", 0.5f, "checkForCond").On("GoIdle", 1.5f, "ResetDoubleFlick_Bool");
		handAnim.gameObject.Add<storeHandFlick>().anim = handAnim;
	}

	// The story panel opens the card panel; ten cards, the last six locked until the story reaches them.
	static void MenuCards()
	{
		// The story button sits in the same top panel as the store button.
		Button("StoryButton", Menu.TopPanel.gameObject, Menu.StoryON, Sounds.Button_Sound);
		GameObject page = Menu.cardPanel;
		StoryCards = Menu.StoryPanel.gameObject.Add<StoryPanel>();
		StoryCards.SP = page;
		// While SP is on, StoryOn and StoryPage_Sound both fire at 0.5 s. Once SP is cleared,
		// StoryOFF fires at 0.5 s.
		Menu.StoryPanel.On("SP", 0.5f, "StoryOn").On("SP", 0.5f, "StoryPage_Sound").On("!SP", 0.5f, "StoryOFF");
		Button("ShowCards", page, Menu.CardPanelEnable, Sounds.Button_Sound);
		Button("CloseStory", page, Menu.StoryOFF, Sounds.Button_Sound);

		GameObject canvas = Menu.CardPlacementCanvas;
		CardsScroll = Obj("CardScroll", canvas).Add<ScrollCanvas>();
		// Watched videos, as set in the inspector: the Grim's and the Dark Aura's.
		CardsScroll.v1 = CardsScroll.v5 = true;
		CardsScroll.Locks = new List<GameObject>();
		CardsScroll.Bio = new List<GameObject>();
		CardsScroll.CardInformation = new List<Text>();
		CardsScroll.CardStories = new List<Text>();
		CardsScroll.Ability = new List<GameObject>();
		CardsScroll.CardVideoButtons = new List<GameObject>();
		StoryCards.LockedCards = new List<GameObject>();
		StoryCards.UnlockedCards = new List<GameObject>();
		StoryCards.Cards = new List<Button>();
		Transform panel = Obj("CardSlots", CardsScroll.gameObject).transform;
		Transform holder = Obj("CardHolder", canvas).transform;
		Transform bg = Obj("CardBackground", canvas, false).transform;
		// Cards are placed at x = i*2 - 9, so card 1 is at -9 and card 10 is at 9, two units
		// apart.
		for (int i = 0; i < 10; i++)
		{
			GameObject card = Obj("Card" + (i + 1), panel.gameObject).At(i * 2 - 9, 0);
			CardBehaviour cb = card.Add<CardBehaviour>();
			// Both sc and Items point at the same ScrollCanvas.
			cb.sc = cb.Items = CardsScroll;
			cb.sp = StoryCards;
			cb.Holder = holder;
			cb.Panel = panel;
			cb.bg = bg;
			// Numbering starts at 1: the card at loop index 3 gets ButtonNo and StoryNumber 4.
			cb.ButtonNo = cb.StoryNumber = i + 1;
			cb.Explosion = Obj("Explosion", card, false).transform;
			Animator anim = Anim(card).On("CardSelection", 0.1f, "SP").On("CardSelection", 0.2f, "particleOn")
				.On("CardSelection", 1f, "particleOff").On("!CardSelection", 0.5f, "DP");
			cb.animStory = anim;
			// Because cb and anim are declared inside the loop, each button's lambda opens its own
			// card.
			StoryCards.Cards.Add(Button("Open", card, () => cb.Card(anim)));
			// Locks, Bio, CardStories, CardInformation, Ability and CardVideoButtons each gain one
			// entry per card, so index i means card i+1 in every list.
			CardsScroll.Locks.Add(Obj("Lock", card));
			GameObject bio = Obj("Bio", card);
			CardsScroll.Bio.Add(bio);
			Text story = Label("Story", bio, "How the " + StoryCardNames[i] + " joined the war: a story.");
			story.enabled = false;
			CardsScroll.CardStories.Add(story);
			CardsScroll.CardInformation.Add(Label("Info", card));
			CardsScroll.Ability.Add(Obj("Ability", card));
			CardsScroll.CardVideoButtons.Add(Obj("WatchVideo", card));
			// Only cards 5 to 10 get faces. LockedCards and UnlockedCards hold six entries each,
			// and index 0 is card 5.
			if (i < 4) continue;
			StoryCards.LockedCards.Add(Obj("LockedFace", card));
			StoryCards.UnlockedCards.Add(Obj("UnlockedFace", card));
		}
	}

	// Opened from the Settings screen; the list scrolls by itself, held still while touched.
	static void MenuCredits()
	{
		Button("CreditsButton", Menu.Settings, Menu.CreditsOn, Sounds.Button_Sound);
		GameObject panel = Menu.Credits;
		// When CREDITS is cleared, the closing clip's Off event fires at 0.5 s.
		Menu.CreditsPanel.On("!CREDITS", 0.5f, "Off");
		panel.Add<SettingsOpt>();
		CreditsScroller = panel.Add<CreditsScroll>();
		GameObject list = Obj("CreditsList", panel);
		CreditsScroller.scrollrect = list.Add<ScrollRect>();
		CreditsScroller.scrollSpeed = 0.005f;
		Label("CreditsText", list, "Game design, code, art, music and sound: the team. Thanks for playing.");
		// Touch down sets the scroller's touched flag and touch up clears it.
		Button("CreditsTouchDown", panel, CreditsScroller.TrueTouched);
		Button("CreditsTouchUp", panel, CreditsScroller.FalseTouched);
		Button("CreditsBack", panel, Menu.CreditsOff, Sounds.Button_Sound);
	}

	// A gem pops out at the origin and flies to one of three places; tapped, it flies to the counter.
	static void MenuGems()
	{
		GameObject counter = Obj("GemCounter", Menu.TopPanel.gameObject);
		Obj("BlueGemIcon", counter).At(6, 4);
		GemStats = counter.Add<PlayerStatsScript>();
		GemStats.BlueGemText = Label("BlueGems", counter);
		GemStats.GreenGemText = Label("GreenGems", counter);

		GameObject effect = Obj("GemEffect", MenuCanvas);
		GemEffect = effect.Add<GemEffectScript>();
		GemEffect.OriginPosition = Obj("GemOrigin", effect).At(0, -1);
		// The three destinations are, in list order, left (-3, 2), top (0, 3) and right (3, 2).
		GemEffect.DestinationPosition = new List<GameObject> { Obj("GemDestination1", effect).At(-3, 2), Obj("GemDestination2", effect).At(0, 3), Obj("GemDestination3", effect).At(3, 2) };
		GemEffect.ParentGO = Obj("Gems", MenuCanvas);
		GameObject gem = Obj("BlueGem");
		// Because the prefab starts at zero scale, a copy shows nothing until its scale is
		// changed.
		gem.transform.localScale = Vector3.zero;
		// The Button and its GemButtonScript are on the same object, and a click calls GemClicked
		// on it.
		gem.Add<Button>().onClick.AddListener(gem.Add<GemButtonScript>().GemClicked);
		GemEffect.BlueGemEffect = Prefab(gem);
		Button("MakeGem", MenuCanvas, GemEffect.MakeBGem);
	}
}
