/*
 * Takes fireball objects from the shared EnemyPool at up to two spawn points, holds them, and
 * hands them off to physics when they are thrown. The flag chooseFireBall decides whether a new
 * ball may be fetched: outside cut-throat mode Update fetches one into slot 1 whenever the flag is
 * set and the slot is empty, while cut-throat mode fills both slots at once through
 * cutThroatFireBall_Choice. Release methods switch on the ball's Rigidbody2D, detach it from the
 * spawn point, clear the slot and, depending on mode, set the flag again so the next ball is
 * fetched.
 */
using UnityEngine;

public class FireBallManager : MonoBehaviour {
	public GameObject chosenFireBall1;
	public GameObject chosenFireBall2;
	public GameObject fireBallGenPoint1;
	public GameObject fireBallGenPoint2;
	public GameObject fireTarget;
	[Tooltip("1=DarkAura || 2=CrystalDrake || 3=CutThroat || 4= Death")]
	public int FireBallType;
	/// <summary>
	/// Set in Start and by the release methods, cleared after each fetch, so only one fetch happens
	/// per release.
	/// </summary>
	public bool chooseFireBall;
	public bool isCutThroat;
	public float FireBall_Damage;

	public Enemy_Behaviour enemyBehav_;

	void Start(){
		print ("firballmanager=" + gameObject.name);
		chooseFireBall = true;
	}

	void OnEnable(){
		if (enemyBehav_ != null) {
			// Read again on every enable; without an Enemy_Behaviour the inspector value is kept.
			FireBall_Damage = enemyBehav_.DamageToHand;
		}
	}

	void Update () {
		if (!isCutThroat) {
			// Requiring an empty slot as well as the flag means a ball that is still held is never
			// replaced.
			if (chooseFireBall == true && chosenFireBall1 == null) {
				chosenFireBall1 = EnemyPool.instance.GetNewFireBall (fireBallGenPoint1.transform,FireBallType);
				chooseFireBall = false;
			}
		}
		else{
		}
	}

	/// <summary>
	/// Only slot 1 is checked, so both balls are fetched and activated together when slot 1 is
	/// empty.
	/// </summary>
	public void cutThroatFireBall_Choice(){
		if (chooseFireBall == true && chosenFireBall1 == null) {
			chosenFireBall1 = EnemyPool.instance.GetNewFireBall (fireBallGenPoint1.transform,FireBallType);
			chosenFireBall1.SetActive (true);
			chosenFireBall2 = EnemyPool.instance.GetNewFireBall (fireBallGenPoint2.transform,FireBallType);
			chosenFireBall2.SetActive (true);
			chooseFireBall = false;
		}
	}

	/// <summary>
	/// Does nothing when slot 1 is empty; otherwise it shows the ball and pushes the current
	/// FireBall_Damage into it.
	/// </summary>
	public void FireBall_On(){
		if (chosenFireBall1 != null) {
			chosenFireBall1.SetActive (true);
		}
		if (chosenFireBall1 != null) {
			chosenFireBall1.GetComponent<FireBall> ().DamagePower = FireBall_Damage;
		}
	}

	public void FireBalls_On(){
		chosenFireBall1.SetActive (true);
		chosenFireBall2.SetActive (true);
	}

	/// <summary>
	/// Unparenting stops the ball following the spawn point. In cut-throat mode the flag stays
	/// false here and only ReleaseFireBall2 sets it, so both balls must be thrown before a new pair
	/// is fetched.
	/// </summary>
	public void ReleaseFireBall(){
		if (chosenFireBall1 != null) {
			chosenFireBall1.GetComponent<Rigidbody2D> ().simulated = true;
			chosenFireBall1.GetComponent<Launcher> ().enabled = true;
			chosenFireBall1.transform.parent = null;
			chosenFireBall1 = null;
			if (!isCutThroat) {
				chooseFireBall = true;
			}
		}
	}

	public void ReleaseFireBall2(){
		chosenFireBall2.GetComponent<Rigidbody2D> ().simulated = true;
		chosenFireBall2.GetComponent<Launcher> ().enabled = true;
		chosenFireBall2.transform.parent = null;
		chosenFireBall2 = null;
		chooseFireBall = true;
	}

	/// <summary>
	/// Same hand-off as ReleaseFireBall but the Launcher is left as it is.
	/// </summary>
	public void ReleaseDeath_Fireball(){
		chosenFireBall1.GetComponent<Rigidbody2D> ().simulated = true;
		chosenFireBall1.transform.parent = null;
		chosenFireBall1 = null;
		if (!isCutThroat) {
			chooseFireBall = true;
		}
	}

	public void ThrowDown_FireBall(){
		if (chosenFireBall1 != null) {
			chosenFireBall1.transform.parent = null;
			chosenFireBall1.GetComponent<Rigidbody2D> ().simulated = true;
			chosenFireBall1.GetComponent<FireBall> ().FellFromHand = true;
			chosenFireBall1 = null;
			// Setting the flag to false keeps Update from fetching a replacement after a drop.
			chooseFireBall = false;
		}

	}

}
