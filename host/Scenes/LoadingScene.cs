using UnityEngine;
using UnityEngine.UI;
using static Kit;

// Scene 0: the loader, whose skull bar follows the load of GamePlay.
public static class LoadingScene
{
	public static void Build()
	{
		GameObject canvas = Obj("LoadingCanvas");
		Loading loading = canvas.Add<Loading>();
		loading.skullFill = Picture("SkullFill", canvas);
		loading.LoadingObjs = Obj("LoadingObjs", canvas);
		loading.NextButton = Button("NextButton", canvas, loading.ActivateScene).gameObject;
	}
}
