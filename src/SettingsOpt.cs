/*
 * Shows or hides its own GameObject, for UI events to call.
 */
using UnityEngine;

public class SettingsOpt : MonoBehaviour 
{
	public void On()
	{
		gameObject.SetActive (true);
	}

	public void Off()
	{
		gameObject.SetActive (false);
	}
}
