/*
 * Creates poolSize inactive enemy copies under this object and hands them out in a fixed rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour {

	public GameObject Enemy;
	public List<GameObject> Enemy_List;

	public int poolSize;

	GameObject tempReturn;

	// Monitor
	int EnemyMonitor;

	// Use this for initialization
	void Start () {

		for(int i = 0; i < poolSize; i++)
		{
			// Blue Enemy
			if (Enemy != null) {
				GameObject Temp_Enemy;
				Temp_Enemy = Instantiate (Enemy, this.transform.position, this.transform.rotation);
				Temp_Enemy.SetActive (false);
				Enemy_List.Add (Temp_Enemy);
				// Names are the prefab name plus a 1-based index, e.g. "Enemy1", "Enemy2".
				Temp_Enemy.name = System.String.Empty + Enemy.gameObject.name + System.String.Empty + (i + 1);
				Temp_Enemy.transform.SetParent (this.transform);
			}
		}
	}
	
	/// <summary>
	/// Round-robin: with 3 entries, calls return entries 0, 1, 2, 0, ... whether or not an entry is
	/// active. Indexing requires a non-empty list.
	/// </summary>
	public GameObject GetAPrefab()
	{
		tempReturn = null;
		tempReturn = Enemy_List [EnemyMonitor];
		EnemyMonitor++;
		if (EnemyMonitor >= Enemy_List.Count) {
			EnemyMonitor = 0;
		}
		return tempReturn;
	}

}
