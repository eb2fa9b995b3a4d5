/*
 * Moves a wisp first to its SplitPosition and then toward HandPosition. On touching a collider
 * tagged "Handwisp_Pos" it reports through Events and deactivates. OnDisable resets the position
 * and split state so the wisp can be reused.
 */
using UnityEngine;

public class WispFunctionality : MonoBehaviour {

	public Transform SpawnPoint;
	public Transform HandPosition;
	public Vector3 SplitPosition;
	public Vector3 startPos;
	public float speed = 5f;
	float step;
	bool doneSplit = false;
	
	void Awake () {

		
	}

	void OnDisable()
	{
		SplitPosition = Vector3.zero;
		transform.position = Vector3.zero;
		doneSplit = false;
	}
	// Update is called once per frame
	void Update () {
		
		moveWisp();
	}
	
	void moveWisp() {
		step = speed * Time.deltaTime;
		
		// Within 0.1 units the split ends, and doneSplit keeps it ended until the wisp is
		// disabled.
		if(Vector3.Distance(transform.position, SplitPosition) > 0.1f && !doneSplit) {
			splitWisp();
		}else{
			doneSplit = true;
			MoveTowardsHand();
		}
	}
	
	void splitWisp() {
		step = speed * Time.deltaTime;
		
		transform.position = Vector3.MoveTowards(transform.position, SplitPosition, step);
	}
	
	void MoveTowardsHand() {
		transform.position = Vector3.MoveTowards(transform.position, HandPosition.position, step);
	}

	void OnTriggerEnter2D(Collider2D Col)
	{
		if(Col.tag == "Handwisp_Pos")
		{
			Events._Inst.AddWisp();
			gameObject.SetActive(false);
		}
	}
	
	
}
