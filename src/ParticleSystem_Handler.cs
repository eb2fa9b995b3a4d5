/*
 * Builds pools of inactive particle objects at startup and hands out free ones on request, moved
 * to a given spawn point. Start registers the single Instance and then fills each list with
 * poolSize copies of every assigned prefab, all parented under this object. The getters scan a
 * list for the first inactive entry, so an object becomes reusable as soon as whoever used it
 * deactivates it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleSystem_Handler : MonoBehaviour {

	/// <summary>
	/// Set from Start, so callers that read it earlier in the same frame may get null.
	/// </summary>
	public static ParticleSystem_Handler Instance;
	[Header("Hand Particles")]
	public ParticleSystem HandShield;

	[Space(2)]
	[Header("Pool Objects")]
	public GameObject DarAura_Puff;
	public GameObject CutThroat_Puff;
	public GameObject CrystalDrake_Puff;
	public GameObject Death_Puff;

	[Space]
	public GameObject Hit_BossFireball;
	public GameObject Hit_EnemyFireball;
	public GameObject Boss_SkullParticle;

	[Space(2)]
	[Header("Pool Lists")]
	public int poolSize;
	
	public List<GameObject> Hit_BossFireball_List;
	public List<GameObject> Hit_EnemyFireball_List;
	public List<GameObject> Boss_SkullParticle_List;

	[Space]
	public List<GameObject> DarAura_Puff_List;
	public List<GameObject> CutThroat_Puff_List;
	public List<GameObject> CrystalDrake_Puff_List;
	public List<GameObject> Death_Puff_List;


	/// <summary>
	/// Scratch result shared by all getters; each getter resets it to null first so a failed search
	/// returns null rather than an earlier result.
	/// </summary>
	GameObject tempParticle_Return;

   // Use this for initialization
   void Start () {

		// The first handler to start keeps Instance; any later one destroys its own GameObject.
		if (Instance == null) {
			Instance = this;
		} else {
			GameObject.Destroy (this.gameObject);
		}

		// Pool the partiacles
		PoolTheParticles ();
	}

	/// <summary>
	/// Copies are appended, so entries already in a list stay ahead of them and are found first by
	/// the getters. A null prefab skips its list without error.
	/// </summary>
	void PoolTheParticles()
	{
		for(int i = 0; i < poolSize; i++)
		{
			// Dark Aura Puff
			if (DarAura_Puff != null) {
				GameObject A_particle;
				A_particle = Instantiate (DarAura_Puff, this.transform.position, this.transform.rotation);
				DarAura_Puff_List.Add (A_particle);
				// Parenting keeps every pooled copy under this object in the hierarchy.
				A_particle.transform.SetParent(this.gameObject.transform);
				// Inactive marks the copy as free, which is what the getters test for.
				A_particle.SetActive (false);
			}

			// Crystal Drake Puff
			if (CrystalDrake_Puff != null) {
				GameObject A_particle;
				A_particle = Instantiate (CrystalDrake_Puff, this.transform.position, this.transform.rotation);
				CrystalDrake_Puff_List.Add (A_particle);
				A_particle.transform.SetParent(this.gameObject.transform);
				A_particle.SetActive (false);
			}

			// Cut Throat Puff
			if (CutThroat_Puff != null) {
				GameObject A_particle;
				A_particle = Instantiate (CutThroat_Puff, this.transform.position, this.transform.rotation);
				CutThroat_Puff_List.Add (A_particle);
				A_particle.transform.SetParent(this.gameObject.transform);
				A_particle.SetActive (false);
			}

			// Death Puff
			if (Death_Puff != null) {
				GameObject A_particle;
				A_particle = Instantiate (Death_Puff, this.transform.position, this.transform.rotation);
				Death_Puff_List.Add (A_particle);
				A_particle.transform.SetParent(this.gameObject.transform);
				A_particle.SetActive (false);
			}

			// Pool Boss Hit Fireball
			if (Hit_BossFireball != null) {
				GameObject A_particle;
				A_particle = Instantiate (Hit_BossFireball, this.transform.position, this.transform.rotation);
				Hit_BossFireball_List.Add (A_particle);
				A_particle.transform.SetParent(this.gameObject.transform);
				A_particle.SetActive (false);
			}

			// Enemy Hit Fireball
			if (Hit_EnemyFireball != null) {
				GameObject A_particle;
				A_particle = Instantiate (Hit_EnemyFireball, this.transform.position, this.transform.rotation);
				Hit_EnemyFireball_List.Add (A_particle);
				A_particle.transform.SetParent(this.gameObject.transform);
				A_particle.SetActive (false);
			}

			// Boss Skull Particle
			if (Boss_SkullParticle != null) {
				GameObject A_particle;
				A_particle = Instantiate (Boss_SkullParticle, this.transform.position, this.transform.rotation);
				Boss_SkullParticle_List.Add (A_particle);
				A_particle.transform.SetParent(this.gameObject.transform);
				A_particle.SetActive (false);
			}
			
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// choice picks the pool: 1 dark aura, 2 crystal drake, 3 cut throat, 4 death puff. The first
	/// inactive entry is moved to Spawnpos and returned still inactive, so the caller must activate
	/// it. With entries 0 and 1 active and 2 inactive, entry 2 is returned. If all are active, null
	/// is returned and Spawnpos is not read.
	/// </summary>
	public GameObject Get_Hit_BossFireball (GameObject Spawnpos, int choice) {
		switch (choice) {
		case 1:
			tempParticle_Return = null;
			for (int j = 0; j < DarAura_Puff_List.Count; j++) {
				if (!DarAura_Puff_List [j].activeInHierarchy) {
					tempParticle_Return = DarAura_Puff_List [j];
					// Set Particle Pos
					tempParticle_Return.transform.position = Spawnpos.transform.position;
					break;
				}
			}
			return tempParticle_Return;  
	
		case 2:
			tempParticle_Return = null;
			for (int j = 0; j < CrystalDrake_Puff_List.Count; j++) {
				if (!CrystalDrake_Puff_List [j].activeInHierarchy) {
					tempParticle_Return = CrystalDrake_Puff_List [j];
					// Set Particle Pos
					tempParticle_Return.transform.position = Spawnpos.transform.position;
					break;
				}
			}
			return tempParticle_Return;
		
		case 3:
			tempParticle_Return = null;
			for (int j = 0; j < CutThroat_Puff_List.Count; j++) {
				if (!CutThroat_Puff_List [j].activeInHierarchy) {
					tempParticle_Return = CutThroat_Puff_List [j];
					// Set Particle Pos
					tempParticle_Return.transform.position = Spawnpos.transform.position;
					break;
				}
			}
			return tempParticle_Return;
		
		case 4:
			tempParticle_Return = null;
			for (int j = 0; j < Death_Puff_List.Count; j++) {
				if (!Death_Puff_List [j].activeInHierarchy) {
					tempParticle_Return = Death_Puff_List [j];
					// Set Particle Pos
					tempParticle_Return.transform.position = Spawnpos.transform.position;
					break;
				}
			}
			return tempParticle_Return;
		
		// Any other choice, such as 0 or 7, falls back to the dark aura pool.
		default:
			tempParticle_Return = null;
			for (int j = 0; j < DarAura_Puff_List.Count; j++) {
				if (!DarAura_Puff_List [j].activeInHierarchy) {
					tempParticle_Return = DarAura_Puff_List [j];
					// Set Particle Pos
					tempParticle_Return.transform.position = Spawnpos.transform.position;
					break;
				}
			}
			return tempParticle_Return;
		}
	}

	/// <summary>
	/// Same first-free search over the enemy fireball hit pool; returns null when every copy is
	/// active.
	/// </summary>
	public GameObject Get_Hit_EnemyFireball (GameObject Spawnpos) {
		tempParticle_Return = null;
		for (int i = 0; i < Hit_EnemyFireball_List.Count; i++) {
			if (!Hit_EnemyFireball_List [i].activeInHierarchy) {
				tempParticle_Return = Hit_EnemyFireball_List [i];
				// Set Particle Pos
				tempParticle_Return.transform.position = Spawnpos.transform.position;
				break;
			}
		}
		return tempParticle_Return;  	
	}

	/// <summary>
	/// Same search over the boss skull pool; the result is positioned but left for the caller to
	/// activate.
	/// </summary>
	public GameObject Get_BossSkull_Particle (GameObject Spawnpos) {
		tempParticle_Return = null;
		for (int i = 0; i < Boss_SkullParticle_List.Count; i++) {
			if (!Boss_SkullParticle_List [i].activeInHierarchy) {
				tempParticle_Return = Boss_SkullParticle_List [i];
				// Set Particle Pos
				tempParticle_Return.transform.position = Spawnpos.transform.position;
				break;
			}
		}
		return tempParticle_Return;  	
	}


}
