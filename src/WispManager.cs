/*
 * On each enable, Update activates pooled wisps at spawnPoint, one per frame, until wispsNumber
 * are selected. It then gives them split positions fanned out above and below their own positions.
 * A coroutine started in OnEnable waits DestroyTime seconds, moves the selected wisps to this
 * object's position, clears the selection and deactivates the manager. The hand it assigns is
 * found by the same tag that ends a wisp's flight in WispFunctionality.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WispManager : MonoBehaviour {

	public GameObject spawnPoint;
	public GameObject hand;
	
	public List<GameObject> wisps;
	public int wispsNumber;
	
	public float SplitOffset;
	float tempPosSplitOffset_Count;
	float tempNegSplitOffset_Count;

	bool calOnce;

	WispFunctionality tempWispSel;
	public List<WispFunctionality> tempSelectedWisps;
	
	// Use this for initialization
	void Start () {
		hand = GameObject.FindGameObjectWithTag("Handwisp_Pos");
	}

	void OnEnable()
	{
		StartCoroutine(DisableWispMgr());
		calOnce = false;
		// Both offset counters restart at SplitOffset on every enable, so the first wisp on each
		// side sits one SplitOffset away.
		tempPosSplitOffset_Count =  tempNegSplitOffset_Count = SplitOffset;
	}
	// Update is called once per frame
	void Update () {
		// getWisp returns null when no wisp is idle; only a wisp is added.
		if(tempSelectedWisps.Count < wispsNumber) {
			WispFunctionality wisp = getWisp();
			if(wisp != null) tempSelectedWisps.Add(wisp);
		}else {
			if(!calOnce) {
				calc_OddEven();
				calOnce = true;
			}
		}
	}
	
	public WispFunctionality getWisp() {
		tempWispSel = null;
		// Takes the first inactive wisp; because it is activated here, the next call picks
		// another, and null comes back when all are active.
		for(int i = 0;i < wisps.Count; i++) {
			if(!wisps[i].activeInHierarchy) {
				tempWispSel = wisps[i].GetComponent<WispFunctionality>();
				tempWispSel.HandPosition = hand.transform;
				tempWispSel.SpawnPoint = spawnPoint.transform;
				tempWispSel.transform.position = spawnPoint.transform.position;
				tempWispSel.gameObject.SetActive(true);
				break;
			}
		}
		
		return tempWispSel;
	}

	void calc_OddEven() {
		// Example with SplitOffset 0.5: four wisps get y offsets +0.5, +1, -0.5 and -1, three get
		// +0.5, 0 and -0.5, and each also moves 1 unit along x.
		if(tempSelectedWisps.Count % 2 == 0) {
			for(int i = 0; i<tempSelectedWisps.Count; i++) {
				if(i < tempSelectedWisps.Count/2) {
					tempSelectedWisps[i].SplitPosition = new Vector3(tempSelectedWisps[i].gameObject.transform.position.x + 1, tempSelectedWisps[i].gameObject.transform.position.y + tempPosSplitOffset_Count, 0);
					tempPosSplitOffset_Count += SplitOffset;
				}else {
					tempSelectedWisps[i].SplitPosition = new Vector3(tempSelectedWisps[i].gameObject.transform.position.x + 1, tempSelectedWisps[i].gameObject.transform.position.y - tempNegSplitOffset_Count, 0);
					tempNegSplitOffset_Count += SplitOffset;
				}
			}
		}else{
			for(int i = 0; i<tempSelectedWisps.Count; i++) {
				if(i < tempSelectedWisps.Count/2) {
					tempSelectedWisps[i].SplitPosition = new Vector3(tempSelectedWisps[i].gameObject.transform.position.x + 1, tempSelectedWisps[i].gameObject.transform.position.y + tempPosSplitOffset_Count, 0);
					tempPosSplitOffset_Count += SplitOffset;
				}else if(i == tempSelectedWisps.Count/2){
					tempSelectedWisps[i].SplitPosition = new Vector3(tempSelectedWisps[i].gameObject.transform.position.x + 1, tempSelectedWisps[i].gameObject.transform.position.y, 0);
					tempPosSplitOffset_Count += SplitOffset;
				}else {
					tempSelectedWisps[i].SplitPosition = new Vector3(tempSelectedWisps[i].gameObject.transform.position.x + 1, tempSelectedWisps[i].gameObject.transform.position.y - tempNegSplitOffset_Count, 0);
					tempNegSplitOffset_Count += SplitOffset;
				}
			}
		}
	}

	IEnumerator DisableWispMgr() {
		yield return new WaitForSeconds(DestroyTime);
		ResetSelectedWisps();
		tempSelectedWisps.Clear();
		gameObject.SetActive(false);
	}

	void ResetSelectedWisps() {
		for(int i = 0; i<tempSelectedWisps.Count; i++) {
			// The wisps are moved here but left active.
			tempSelectedWisps[i].gameObject.transform.position = transform.position;
		}
	}

	public float DestroyTime;

}
