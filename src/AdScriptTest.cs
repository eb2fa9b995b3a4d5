using UnityEngine;

public class AdScriptTest : MonoBehaviour {

	public static AdScriptTest Instance;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Resumes play after the continue countdown; the hand's OnEnable brings back the kills and
	/// wisps saved at game over.
	/// </summary>
	public void ContinueGame () {
		// Set before the hand is enabled again, so the endless timer goes on.
		Events._Inst.ContinuingGame = true;

		if (ModeChanger.instance.StoryMode) {
			Events._Inst.Continue_ClearScreen ();
			EnemyAssetManager.Instance.ContinueRestart_Wait ();
		} else {
			Endless_Manager.Instance.isContinuing = true;
			// Off first, so that enabling it in EndlessContinue_ClearScreen resumes it.
			Endless_Manager.Instance.gameObject.SetActive (false);
			Events._Inst.EndlessContinue_ClearScreen ();
		}

		MenuAnim.Instance.GameCameraReady ();
		Events._Inst.ContinueReset_HandLife ();
		MenuAnim.Instance.CheckStartGame_Cond ();
	}
}
