using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

// Scene 2: the panel menu of MenuScript.
public static partial class MenuScene
{
	// One level button per story tier of GamePlay (Story and Bosses parts: six).
	public const int Levels = 6;

	public static void Build()
	{
		GameObject canvas = Obj("MenuCanvas");
		MenuScript menu = canvas.Add<MenuScript>();
		MenuItems items = canvas.Add<MenuItems>();

		// The popup's parent grows from nothing while a message shows.
		GameObject popup = Obj("Popup", canvas);
		popup.transform.localScale = Vector3.zero;
		menu.PopupText = Label("PopupText", popup);

		// The panels, closed. Store, credits and settings wait off screen and slide in; the play panel grows in.
		items.StoreGO = Panel("Store", canvas, 0, -480);
		Button("StoreClose", items.StoreGO, items.StoreGO.Add<StoreScript>().CloseWindow);
		items.CreditsGO = Panel("Credits", canvas, 800, 0);
		Button("CreditsClose", items.CreditsGO, items.CreditsGO.Add<CreditsScript>().CloseWindow);
		items.SettingsGO = Panel("Settings", canvas, -800, 0);
		SettingsScript settings = items.SettingsGO.Add<SettingsScript>();
		settings.MusicToggle = Obj("MusicToggle", items.SettingsGO).Add<Toggle>();
		settings.VFXToggle = Obj("VFXToggle", items.SettingsGO).Add<Toggle>();
		Button("SettingsCredits", items.SettingsGO, settings.OpenCredits);
		Button("SettingsClose", items.SettingsGO, settings.CloseWindow);
		items.LeaderBoardGO = Panel("Leaderboard", canvas, 0, 0);
		Button("LeaderboardClose", items.LeaderBoardGO, items.LeaderBoardGO.Add<Leaderboard>().CloseLeaderboard);
		items.PlayGO = Panel("PlayMenu", canvas, 0, 0);
		items.PlayGO.transform.localScale = Vector3.zero;
		Button("PlayClose", items.PlayGO, items.PlayGO.Add<PlayMenu>().CloseLeaderboard);

		// The level buttons start locked; LevelsUnlock_Manager opens as many as are unlocked.
		LevelsUnlock_Manager unlock = canvas.Add<LevelsUnlock_Manager>();
		unlock.ParentOBJ = Obj("Levels", items.PlayGO);
		unlock.ButtonList = new List<GameObject>();
		for (int level = 1; level <= Levels; level++)
		{
			int picked = level;
			Button("Level" + level, unlock.ParentOBJ, () => menu.LoadGameAtLevel(picked)).interactable = false;
		}

		Button("LoadGame", canvas, menu.LoadGame);
		Button("Play", canvas, menu.OpenPlayMenu);
		Button("LeaderboardButton", canvas, menu.OpenLeaderBoard);
		Button("StoreButton", canvas, menu.OpenStore);
		Button("CreditsButton", canvas, menu.OpenCredits);
		Button("SettingsButton", canvas, menu.OpenSettings);
		Button("Message", canvas, () => menu.ShowMessagePopup("Coming soon"));
		Button("Exit", canvas, menu.ExitGame);
	}

	// A closed panel with its RectTransform at its resting place and its UITween.
	static GameObject Panel(string name, GameObject parent, float x, float y)
	{
		GameObject g = new GameObject(name, typeof(RectTransform));
		g.transform.SetParent(parent.transform, false);
		((RectTransform)g.transform).anchoredPosition = new Vector2(x, y);
		g.Add<UITween>();
		g.SetActive(false);
		return g;
	}
}
