using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Loading : MonoBehaviour 
{
	AsyncOperation async;

	public Image skullFill;
	[Space]
	[Header("Loading Assets")]
	public GameObject LoadingObjs;
	public GameObject NextButton;

	/// <summary>
	/// Loads build index 1 asynchronously as soon as this scene starts; it switches in on Next.
	/// </summary>
	IEnumerator Start()
	{
		async = SceneManager.LoadSceneAsync (1);
		async.allowSceneActivation = false;
		yield return async;
	}

	void Update()
	{
		// Progress drives the skull fill.
		skullFill.fillAmount = async.progress;
		Debug.Log ("Loaded : "+async.progress);
	}

	/// <summary>
	/// Lets the loaded scene switch in.
	/// </summary>
	public void ActivateScene()
	{
		async.allowSceneActivation = true;
	}
}
