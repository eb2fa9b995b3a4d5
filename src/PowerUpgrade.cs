/*
 * Fills a second bar, powerfill, up to HandLevel / totalSteps, with HandLevel read from
 * PlayerPrefs. Update grows the bar while startFillP is set and clears the flag at the target.
 * setFill restarts that fill only after BarUpgrade's currentStep passes 5, and it also empties and
 * restarts BarUpgrade's bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpgrade : MonoBehaviour {
    public Image powerfill;
    public BarUpgrade HL;
    public float speed = 0f;
    public float currentStepPower = 0;
    public float stopOffset = 0;
    public float totalSteps = 0;
    public bool startFillP = false;
	public int hl;

    // Use this for initialization
    void Start () {
		calculateStepOffset();
		startFillP = true;

	}
	
	// Update is called once per frame
	void Update () {
        // Recomputed every frame, so a level raised by BarUpgrade moves the target without any
        // call here.
        calculateStepOffset();

        if (powerfill.fillAmount < stopOffset)
        { //Stop Point for each step
            if (startFillP)
            {
                powerfill.fillAmount += speed * Time.deltaTime; //fill
            }
        }
        else if (startFillP)
        { //trigger when money is taken
            
            startFillP = false;
			calculateStepOffset();

            // At level 7 the bar is emptied, and the recomputed target waits until setFill sets
            // startFillP again.
            if(PlayerPrefs.GetInt("HandLevel") == 7)
            {
                stopOffset = 0;
                powerfill.fillAmount = 0;
                calculateStepOffset();
            }
		}
	}

    public void calculateStepOffset()
    {
        CheckCSP();
        stopOffset = (1f / totalSteps) * currentStepPower;
    }

    public void setFill()
    {
        if(HL.currentStep > 5)
        {
            startFillP = true;
            HL.currentStep = 0;
            HL.calculateStepOffset();
            HL.redfill.fillAmount = 0;
        }
    }

	private void CheckCSP()
	{
		// HandLevel values outside 1 to 7 leave currentStepPower unchanged, e.g. a first launch
		// reading 0 keeps the initial 0.
		if(PlayerPrefs.GetInt("HandLevel") == 1)
		{
			currentStepPower = 1;
		}else if(PlayerPrefs.GetInt("HandLevel") == 2){
			currentStepPower = 2;
		}else if(PlayerPrefs.GetInt("HandLevel") == 3){
			currentStepPower = 3;
		}else if(PlayerPrefs.GetInt("HandLevel") == 4){
			currentStepPower = 4;
		}else if(PlayerPrefs.GetInt("HandLevel") == 5){
			currentStepPower = 5;
		}else if(PlayerPrefs.GetInt("HandLevel") == 6){
			currentStepPower = 6;
		}else if(PlayerPrefs.GetInt("HandLevel") == 7){
			currentStepPower = 7;
		}
	}

}
