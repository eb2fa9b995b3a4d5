/*
 * Pre-builds a fixed number of inactive copies of each assigned projectile prefab at startup and
 * hands them out again for reuse. Start makes one container per assigned prefab under this object
 * and fills a list per prefab with poolSize disabled copies. GetFireBall and GetNewFireBall then
 * scan a list for the first inactive copy and move it to a spawn transform. An object counts as
 * free only while it is inactive, so whoever uses a copy returns it by deactivating it. Start must
 * have run before either getter is called.
 */
using System.Collections.Generic;
using UnityEngine;

//This script is on the fireball Pool GameObject,
//this will instatiate fireball. all fireball pool will be the children of this game object.


public class EnemyPool : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so if several pools exist, the last one to wake is the one callers reach.
	/// </summary>
	public static EnemyPool instance;


	/// <summary>
	/// Cloned once per assigned prefab to make that prefab's container.
	/// </summary>
	public GameObject poolParent;
	public GameObject fireball;
	public GameObject fireball2;
	public GameObject DeathFireBall;
	public GameObject CutThroat_Fireball;
	public GameObject fireorb;
	/// <summary>
	/// Copies made per prefab type; zero or less leaves every list empty, so the getters find
	/// nothing.
	/// </summary>
	public int poolSize;
	/// <summary>
	/// Lists keep creation order, and the getters take the first inactive entry, so lower indices
	/// are reused first.
	/// </summary>
	public List<GameObject> fireball_List;
	public List<GameObject> fireball2_List;
	public List<GameObject> DeathFireBall_List;
	public List<GameObject> CutThroat_Fireball_List;
	public List<GameObject> fireorb_List;
	private GameObject temp2;
	private GameObject temp3;
	private GameObject temp4;
	private GameObject temp5;
	private GameObject temp6;
	private GameObject temp7;
	private GameObject temp8;
	private GameObject temp9;
	/// <summary>
	/// A field rather than a local, so its value carries over from one GetNewFireBall call to the
	/// next.
	/// </summary>
	private GameObject toBeReturned;

	public GameObject fireballTarget;

	void Awake(){
		instance = this;
		// Null if no object carries this tag when Awake runs.
		fireballTarget = GameObject.FindGameObjectWithTag ("fireballTarget");
	}

	// Use this for initialization
	void Start () {

		// Containers are built before the fill loop because each copy is parented under its
		// container; an unassigned prefab gets neither a container nor copies.
		if (fireball != null) {
			temp5 = Instantiate (poolParent, this.transform.position, this.transform.rotation);
			// For example, a prefab named "Fireball" gives a container named "Fireball_Pool".
			temp5.name = "" + fireball.gameObject.name + "_Pool";
			temp5.transform.SetParent (this.transform);
		}
		if (fireorb != null) {
			temp6 = Instantiate (poolParent, this.transform.position, this.transform.rotation);
			temp6.name = "" + fireorb.gameObject.name + "_Pool";
			temp6.transform.SetParent (this.transform);
		}
		if (fireball2 != null) {
			temp7 = Instantiate (poolParent, this.transform.position, this.transform.rotation);
			temp7.name = "" + fireball2.gameObject.name + "_Pool";
			temp7.transform.SetParent (this.transform);
		}
		if (DeathFireBall != null) {
			temp8 = Instantiate (poolParent, this.transform.position, this.transform.rotation);
			temp8.name = "" + DeathFireBall.gameObject.name + "_Pool";
			temp8.transform.SetParent (this.transform);
		}
		if (CutThroat_Fireball != null) {
			temp9 = Instantiate (poolParent, this.transform.position, this.transform.rotation);
			temp9.name = "" + CutThroat_Fireball.gameObject.name + "_Pool";
			temp9.transform.SetParent (this.transform);
		}

	 // With poolSize 3, each assigned prefab gets copies with suffixes 1, 2 and 3 under its
	 // container.
	 for (int i=0; i<poolSize; i++)
        {

			if (fireball != null) {
				GameObject fire = Instantiate (fireball, this.transform.position, this.transform.rotation);
				fireball_List.Add (fire);
				// Disabled at once so activeInHierarchy reads false and the copy counts as free.
				fire.SetActive (false);
				fire.name = "" + fireball.gameObject.name + "" + (i+1);
				fire.transform.SetParent (temp5.transform);
			}
			if (fireorb != null) {
				GameObject orb = Instantiate (fireorb, this.transform.position, this.transform.rotation);
				fireorb_List.Add (orb);
				orb.SetActive (false);
				orb.name = "" + fireorb.gameObject.name + "" + (i+1);
				orb.transform.SetParent (temp6.transform);
			}
			if (fireball2 != null) {
				GameObject fire2 = Instantiate (fireball2, this.transform.position, this.transform.rotation);
				fireball2_List.Add (fire2);
				fire2.SetActive (false);
				fire2.name = "" + fireball2.gameObject.name + "" + (i+1);
				fire2.transform.SetParent (temp7.transform);
			}
			if (DeathFireBall != null) {
				GameObject fire3 = Instantiate (DeathFireBall, this.transform.position, this.transform.rotation);
				DeathFireBall_List.Add (fire3);
				fire3.SetActive (false);
				fire3.name = "" + DeathFireBall.gameObject.name + "" + (i+1);
				fire3.transform.SetParent (temp8.transform);
			}
			if (CutThroat_Fireball != null) {
				GameObject fire4 = Instantiate (CutThroat_Fireball, this.transform.position, this.transform.rotation);
				CutThroat_Fireball_List.Add (fire4);
				fire4.SetActive (false);
				fire4.name = "" + CutThroat_Fireball.gameObject.name + "" + (i+1);
				fire4.transform.SetParent (temp9.transform);
			}

        }
	}

	/// <summary>
	/// Type 1 is placed, parented under SpawnPos and activated; type 2 is activated here and stays in
	/// its pool parent. Other type numbers do nothing.
	/// </summary>
	public void GetFireBall(Transform SpawnPos,int fireballtype)
	{
		switch (fireballtype) {

		case 1:
			for (int i = 0; i < fireball_List.Count; i++) {
				// If every copy is active, the loop ends and nothing spawns. activeInHierarchy is
				// also false under an inactive parent, so such a copy counts as free too.
				if (fireball_List [i].activeInHierarchy == false) {
					fireball_List [i].transform.position = SpawnPos.position;
					// The copy stays a child of SpawnPos after this and moves with it until it is
					// reparented.
					fireball_List [i].transform.SetParent (SpawnPos);
					fireball_List [i].transform.rotation = SpawnPos.transform.rotation;
					fireball_List [i].SetActive (true);
					break;
				}
			}
			break;

		case 2:
			for (int i = 0; i < fireball2_List.Count; i++) {
				if (fireball2_List [i].activeInHierarchy == false) {
					fireball2_List [i].transform.position = SpawnPos.position;
					fireball2_List [i].transform.rotation = SpawnPos.transform.rotation;
					fireball2_List [i].SetActive (true);
					break;
				}
			}
			break;
		}
	}

	/// <summary>
	/// Places a copy like GetFireBall but leaves it inactive and returns it, so the caller must
	/// activate it. Types 3 and 4 map to CutThroat_Fireball and DeathFireBall.
	/// </summary>
	public GameObject GetNewFireBall(Transform SpawnPos,int fireballtype)
	{
		switch (fireballtype) {

		case 1:
			for (int i = 0; i < fireball_List.Count; i++) {
				if (fireball_List [i].activeInHierarchy == false) {
					fireball_List [i].transform.position = SpawnPos.position;
					fireball_List [i].transform.SetParent (SpawnPos);
					fireball_List [i].transform.rotation = SpawnPos.transform.rotation;
					toBeReturned = fireball_List [i];
					// Leaves the scan so only the first free copy is taken.
					break;
				}
			}
			break;

		case 2:
			for (int i = 0; i < fireball2_List.Count; i++) {
				if (fireball2_List [i].activeInHierarchy == false) {
					fireball2_List [i].transform.position = SpawnPos.position;
					fireball2_List [i].transform.SetParent (SpawnPos);
					fireball2_List [i].transform.rotation = SpawnPos.transform.rotation;
					toBeReturned = fireball2_List [i];
					break;
				}
			}
			break;

		case 3:
			for (int i = 0; i < CutThroat_Fireball_List.Count; i++) {
				if (CutThroat_Fireball_List [i].activeInHierarchy == false) {
					CutThroat_Fireball_List [i].transform.position = SpawnPos.position;
					CutThroat_Fireball_List [i].transform.SetParent (SpawnPos);
					CutThroat_Fireball_List [i].transform.rotation = SpawnPos.transform.rotation;
					toBeReturned = CutThroat_Fireball_List [i];

					break;
				}
			}
			break;

		case 4:
			for (int i = 0; i < DeathFireBall_List.Count; i++) {
				if (DeathFireBall_List [i].activeInHierarchy == false) {
					DeathFireBall_List [i].transform.position = SpawnPos.position;
					DeathFireBall_List [i].transform.SetParent (SpawnPos);
					DeathFireBall_List [i].transform.rotation = SpawnPos.transform.rotation;
					toBeReturned = DeathFireBall_List [i];

					break;
				}
			}
			break;

		// Any other type returns the first plain fireball as is, without moving, reparenting or
		// activating it.
		default:
			toBeReturned = fireball_List [0];
			break;
		
		}

		// If no free copy was found, this is whatever an earlier call stored, or null if none has.
		return toBeReturned;
	}
}
