using UnityEngine;
using System.Collections.Generic;

public class WispMgr_Pool : MonoBehaviour {

	public static WispMgr_Pool Instance;

	public GameObject wispManager;
	public int wispPoolSize;

	List<GameObject> wispManagers = new List<GameObject> ();

	void Awake () {
		Instance = this;
	}

	void Start () {
		for (int i = 0; i < wispPoolSize; i++) {
			GameObject tempWispMgr = Instantiate (wispManager, transform.position, transform.rotation);
			tempWispMgr.transform.SetParent (transform);
			wispManagers.Add (tempWispMgr);
			tempWispMgr.SetActive (false);
		}
	}

	/// <summary>
	/// Returns the first inactive wisp manager, placed at the enemy and set to that many wisps; the
	/// caller activates it. Returns null when every pooled manager is active.
	/// </summary>
	public GameObject GetAWispManager (GameObject enemy, int wispCount) {
		for (int i = 0; i < wispManagers.Count; i++) {
			if (!wispManagers [i].activeInHierarchy) {
				wispManagers [i].transform.position = enemy.transform.position;
				wispManagers [i].GetComponent<WispManager> ().wispsNumber = wispCount;
				return wispManagers [i];
			}
		}
		return null;
	}
}
