using UnityEngine;

public class GPGDemo : MonoBehaviour {

	public void OnAddScoreToLeaderBorad () {
		// The record endless time, in whole seconds.
		GPG_Services.Instance.SubmitToLeaderBoard ((int)PlayerPrefs.GetFloat ("HighScore_Time"));
	}
}
