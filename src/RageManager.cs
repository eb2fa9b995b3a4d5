using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the punch fill image as a timer and enables the punch button once it fills.
/// </summary>
public class RageManager : MonoBehaviour {

	public Image punchFill;
	public Image levitateFill;
	public Image shieldFill;

	public Button punchButton;
	public Button levitateButton;
	public Button shieldButton;

	public float totalFill_time;
	float tempfill_Time;

	[Space]
	[Header("Fill Time Reduction")]
	public int StartLevel;
	public float MinLimit, UpgradeFact;
	
	public static RageManager Instance;

	bool once;

	

	// Use this for initialization
	void Start () {
		Instance = this;
		// Starting full means the first Update enables the button after Start disables it.
		tempfill_Time = totalFill_time;
		punchButton = punchFill.GetComponentInChildren<Button> ();
		punchButton.interactable = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (tempfill_Time < totalFill_time) {
			tempfill_Time += Time.deltaTime;
			// With totalFill_time 5, after 2.5 seconds the fill is 0.5.
			punchFill.fillAmount = (tempfill_Time) / totalFill_time;
		} else if (!once) {
			punchButton.interactable = true;
			once = true;
		}
	}

	public void Resetbuttons()
	{
		once = false;
		tempfill_Time = 0;
		punchFill.fillAmount = 0;
		punchButton.interactable = false;
	}

	public void ReducePunch_FillTime()
	{
		// The check comes before subtracting, so one step can go below MinLimit: 3 with limit 2.5
		// and factor 1 becomes 2.
		if (totalFill_time > MinLimit) {
			totalFill_time -= UpgradeFact;
		}
	}

}
