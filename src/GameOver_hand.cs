/*
 * Moves the game-over hand across a row of checkpoints to the one matching story progress, then
 * plays the death animation and shows a cross. While startProgress is set, Update steps toward
 * CheckPoints[d + 1], where d comes from EnemyAssetManager. Once within 1 unit on x it switches
 * the animator and stops. A requested Reset is applied only after movement has stopped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameOver_hand : MonoBehaviour {

	public static GameOver_hand Instance;
	public List<GameObject> CheckPoints;
	public GameObject startPosition;

	public bool startProgress;

	public int progressCheckPoint;

	public float MovementSpeed;

	public Animator HandGO_Anim;

	public GameObject Cross;

	public bool Reset;
	


	void Awake(){
		Instance = this;
	}

	void Start () {
		
	}
	

	void Update () {
		if(startProgress){

			if (EnemyAssetManager.Instance != null) {
				// The index is d + 1, so CheckPoints needs at least d + 2 entries. Without an
				// EnemyAssetManager the previous index is kept.
				progressCheckPoint = EnemyAssetManager.Instance.d + 1;
			}
			// Only x is compared, so a gap in height never keeps the hand moving; the move itself
			// still heads for the checkpoint's x and y.
			if (Vector2.Distance(new Vector2(transform.position.x,0),new Vector2(CheckPoints[progressCheckPoint].transform.position.x,0)) > 1) {
				transform.position = Vector2.MoveTowards (transform.position, new Vector3 (CheckPoints [progressCheckPoint].transform.position.x, CheckPoints [progressCheckPoint].transform.position.y, 0f), MovementSpeed * Time.deltaTime);
			}else{
				print ("Reached checkpoint");
				HandGO_Anim.SetBool ("GO_Idle", false);
				HandGO_Anim.SetBool ("GO_Death", true);
				StartCoroutine (EnableCross ());
				startProgress = false;
			}
		}
		// A reset requested during travel waits until the checkpoint is reached.
		if (Reset && !startProgress) {
			ResetGO_Properties ();
		}

	}

	IEnumerator EnableCross(){
		// Scaled time, so a timeScale of 0 holds the cross back.
		yield return new WaitForSeconds (.5f);
		Cross.SetActive (true);
	}

	public void ResetGO_Properties(){
		HandGO_Anim.SetBool ("GO_Death", false);
		HandGO_Anim.SetBool ("GO_Idle", true);
		Cross.SetActive (false);
		startProgress = false;
		transform.position = startPosition.transform.position;
		Reset = false;
	}
}
