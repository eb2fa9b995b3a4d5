using UnityEngine.SceneManagement;

// The build's scene list: 0 Loading, 1 GamePlay, 2 Menu.
public static class Scenes
{
	public static void Register()
	{
		SceneManager.Register("Loading", LoadingScene.Build);
		SceneManager.Register("GamePlay", GamePlayScene.Build);
		SceneManager.Register("Menu", MenuScene.Build);
	}
}
