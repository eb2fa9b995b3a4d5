/*
 * Drives a segmented upgrade bar. setFill charges the next price from the saved wisp total and
 * starts redfill growing. Update animates the bar up to stopOffset, then counts the finished step,
 * and after totalSteps steps it raises HandLevel. Progress is kept in PlayerPrefs under "CS",
 * "HandUpgradeStep", "HandLevel", "Price" and "TotalWispsCollected", so Start can rebuild the bar
 * from them. decCount picks the price being charged and disCount the price shown, while upClicked
 * blocks setFill during a fill. The pW methods add fixed amounts to the saved total and notify
 * other managers.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarUpgrade : MonoBehaviour {
    public Image redfill;
    public Image health;
    public Image damage;
    public float speed = 0f;
    /// <summary>
    /// In-memory step count; the bar's fill target is currentStep / totalSteps.
    /// </summary>
    public float currentStep = 0;
    public float stopOffset = 0;
    /// <summary>
    /// Fill target for the animation in Start that restores saved progress; it is read only while
    /// startingFill is set.
    /// </summary>
    public float tempStopOffset = 0;
    /// <summary>
    /// Every offset divides by this, so it must be set above zero in the Inspector.
    /// </summary>
    public float totalSteps = 0;
    public bool startFill = false;
    public bool upClicked = false;
    /// <summary>
    /// Steps finished within the current HandLevel; when it reaches totalSteps the level rises and
    /// this resets to 0.
    /// </summary>
    public int HandUpgradeSetup = 0;
    public int HandLevel;
    public float WC;

    public Text upgradeText;
    public Text wcText;
    public Text wallet;

    /// <summary>
    /// One price table per HandLevel, indexed by decCount when charging and by disCount when shown.
    /// </summary>
    private float[] D1 = { 0, 20, 50, 100, 200 };
    private float[] D2 = { 200, 500, 500, 800, 1000 };
    private float[] D3 = { 1000, 1500, 1500, 2000, 2000 };
    private float[] D4 = { 2500, 2500, 3000, 3500, 3500 };
    private float[] D5 = { 2500, 2500, 3000, 3500, 3500 };
    private float[] D6 = { 2500, 2500, 3000, 3500, 3500 };
    private float[] D7 = { 2500, 2500, 3000, 3500, 3500 };

    /// <summary>
    /// decCount indexes the price the next setFill charges; disCount indexes the price on screen,
    /// which is one entry ahead at level 1.
    /// </summary>
    int decCount;
    int disCount;

    /// <summary>
    /// Counter shown in the wallet text; Start sets it to 2000 and it is never saved to
    /// PlayerPrefs.
    /// </summary>
    public int walletCount;

    public bool startingFill = false;

    public PowerUpgrade pu;

    // Use this for initialization
    void Start()
    {
        WC = PlayerPrefs.GetInt("TotalWispsCollected");
        currentStep = PlayerPrefs.GetFloat("CS");
        HandLevel = PlayerPrefs.GetInt("HandLevel");

        // A missing "HandLevel" key reads as 0, so a first launch starts at level 1 with step 1,
        // which setFill then fills without a charge.
        if(HandLevel < 1) {
            HandLevel = 1;
            HandUpgradeSetup = 1;
        }


        // Advances currentStep from the saved "CS" value, e.g. CS 2 with totalSteps 5 gives
        // currentStep 3 and stopOffset 0.6.
        calculateStepOffset();

        // Rebuilds the finished-step count from the restored currentStep, e.g. currentStep 3 gives
        // HandUpgradeSetup 2.
        if (currentStep > 1) {
            HandUpgradeSetup = ((int)currentStep - 1);
        }

        // Level 1 at step 1 starts the fill at once and shows the first paid price.
        if (HandLevel == 1 && PlayerPrefs.GetInt("HandUpgradeStep") == 1) {
            Debug.Log("Init");
            startFill = true;
			upgradeText.text = "" + D1[1];
			PlayerPrefs.SetFloat("Price", D1[1]);
		} else if (HandLevel == 1 || PlayerPrefs.GetInt("HandUpgradeStep") > 1) {
           // Any other saved progress is replayed by animating redfill up to HandUpgradeSetup /
           // totalSteps at double speed, with no charge.
           tempStopOffset = calculateStart_StopOffSet(HandUpgradeSetup);
           startingFill = true;
           upgradeText.text = "" + PlayerPrefs.GetFloat("Price");
        }

		upClicked = true;
		// Level 1 charges D1[1] first and shows D1[2] as the price after it.
		decCount = 1;
		disCount = 2;
		walletCount = 2000;
		wallet.text = "" + walletCount;
	}
	
	// Update is called once per frame
	void Update () {
        WC = PlayerPrefs.GetInt("TotalWispsCollected");

        // health and damage mirror redfill every frame.
        health.fillAmount = redfill.fillAmount;
        damage.fillAmount = redfill.fillAmount;

		// For levels 2 to 7 the shown and saved price follows disCount every frame. Level 1 prices
		// are set in setFill instead.
		if(HandLevel == 2 && disCount <= 4) {
			upgradeText.text = "" + D2[disCount];
			PlayerPrefs.SetFloat("Price", D2[disCount]);
		}else if (HandLevel == 3 && disCount <= 4) {
			upgradeText.text = "" + D3[disCount];
			PlayerPrefs.SetFloat("Price", D3[disCount]);
		}else if (HandLevel == 4 && disCount <= 4) {
			upgradeText.text = "" + D4[disCount];
			PlayerPrefs.SetFloat("Price", D4[disCount]);
		}else if (HandLevel == 5 && disCount <= 4) {
			upgradeText.text = "" + D5[disCount];
			PlayerPrefs.SetFloat("Price", D5[disCount]);
		}else if (HandLevel == 6 && disCount <= 4) {
			upgradeText.text = "" + D6[disCount];
			PlayerPrefs.SetFloat("Price", D6[disCount]);
		}else if (HandLevel == 7 && disCount <= 4) {
			upgradeText.text = "" + D7[disCount];
			PlayerPrefs.SetFloat("Price", D7[disCount]);
		}

		if (redfill.fillAmount < stopOffset) { //Stop Point for each step
			if (startFill) { 
				redfill.fillAmount += speed * Time.deltaTime; //fill
				// upClicked stays false while the bar fills, so setFill ignores clicks until this
				// step ends.
				upClicked = false;
			}
		}else if (startFill) { //trigger when money is taken
			if(PlayerPrefs.GetInt("HandLevel") <= 1)
			{
				PlayerPrefs.SetInt("HandLevel", 1);
			}

			startFill = false;
			upClicked = true;
            // Moves the next fill target up one step before the finished step is counted.
            calculateStepOffset();
			HandUpgradeSetup++;
			PlayerPrefs.SetInt("HandUpgradeStep", HandUpgradeSetup);

			// Example: with totalSteps 5, the fifth finished step raises HandLevel and resets the
			// step count to 0.
			if(HandUpgradeSetup == totalSteps) {
				HandLevel++;
				PlayerPrefs.SetInt("HandLevel", HandLevel);
				
				HandUpgradeSetup = 0; //Resets HandStepProgress
				PlayerPrefs.SetInt("HandUpgradeStep", HandUpgradeSetup);
                
                stopOffset = 0;
                calculateStepOffset();
                // The bar empties on the next click (PowerUpgrade.setFill); a relaunch starts the new
                // level at step 0.
                PlayerPrefs.SetFloat("CS", 0);
			}
		}

        // This runs apart from startFill, so the restore animation and a paid fill can both add to
        // redfill in the same frame.
        if (startingFill)
        {
            if (redfill.fillAmount < tempStopOffset)
            { //Stop Point for each step                  
                    redfill.fillAmount += speed * 2f * Time.deltaTime; //fill  
            }
            else
            {
                // The flag clears once the target is reached; the last frame's growth can carry
                // redfill slightly past tempStopOffset.
                startingFill = false;
            }
        }
	}

    /// <summary>
    /// Returns the bar fraction for a step count, e.g. step 2 with totalSteps 5 gives 0.4.
    /// </summary>
    public float calculateStart_StopOffSet(float step) {
        print("STEP="+step);
        return (1f / totalSteps) * step;
    }

    /// <summary>
    /// Saves currentStep as "CS" before incrementing, so the stored value is one behind. Start
    /// reloads it and increments once, e.g. stored 2 becomes 3 again, which restores the same
    /// target.
    /// </summary>
    public void calculateStepOffset() {
        PlayerPrefs.SetFloat("CS", currentStep);
        currentStep++;
        stopOffset = (1f / totalSteps) * currentStep;
    }

	public void setFill() {
        // Runs only while currentStep is 5 or less; past that, PowerUpgrade.setFill resets this
        // bar instead.
        if (currentStep <= 5) { //adding
            if (HandLevel == 1 && upClicked) {

                // Step 1 at level 1 starts without a charge.
                if(HandLevel == 1 && HandUpgradeSetup == 1)
                {
                    startFill = true;

                    Sounds_Manager.Instance.Upgrade_Sound();
                }
                else
                {
                    // The loop index is unused: each pass repeats the same affordability test, and
                    // a purchase breaks out, so one call charges at most once.
                    for (int i = 0; i < D1.Length; i++)
                    {
                        // WC is reloaded from PlayerPrefs every Update, so this tests the saved
                        // total.
                        if (WC >= D1[decCount])
                        {
                            startFill = true;

                            Sounds_Manager.Instance.Upgrade_Sound();

                            // WC is the stored total minus the price, and is stored as the new total.
                            WC = PlayerPrefs.GetInt("TotalWispsCollected") - D1[decCount];
                            PlayerPrefs.SetInt("TotalWispsCollected", (int)WC);
                            
                            // Example: the first paid call charges D1[1] = 20 and shows D1[2] =
                            // 50. The call that charges D1[4] = 200 finds disCount 5, resets both
                            // counters to 0 and skips the increments, so level 2 starts at index
                            // 0.
                            if (disCount <= 4)
                            {
                                upgradeText.text = "" + D1[disCount];
                                PlayerPrefs.SetFloat("Price", D1[disCount]);
                                wcText.text = "" + WC;
                            }else if(disCount > 4) {
                                wcText.text = "" + WC;
                                decCount = 0;
                                disCount = 0;
                                break;
                            }
                            decCount++;
                            disCount++;
                            break;
                        }
                    }
                }
            }

            // These level blocks are separate ifs, but HandLevel changes only in Update, so one
            // call matches at most one of them.
            if(HandLevel == 2 && upClicked) {
                for(int i = 0; i < D2.Length; i++) {
                    if(WC >= D2[decCount]) {
						startFill = true;

						Sounds_Manager.Instance.Upgrade_Sound();

						WC = PlayerPrefs.GetInt("TotalWispsCollected") - D2[decCount];
						PlayerPrefs.SetInt("TotalWispsCollected", (int)WC);
						// From level 2 on, "Price" holds the price just charged until Update
						// rewrites it with D2[disCount] on the next frame.
						PlayerPrefs.SetFloat("Price", D2[decCount]);

						// After a level-1 run both counters start at 0 and stay equal, so charges
						// walk D2[0] to D2[4] and then wrap. After a relaunch Start sets them to 1
						// and 2, and the reset comes after three charges.
						if (disCount == 4)
						{
							wcText.text = "" + WC;
							decCount = 0;
							disCount = 0;
							break;
						}
						decCount++;
						disCount++;
						break;
                    }
                }
            }

			if (HandLevel == 3 && upClicked) {
				for (int i = 0; i < D3.Length; i++) {
					if (WC >= D3[decCount]) {
						startFill = true;

						Sounds_Manager.Instance.Upgrade_Sound();

						WC = PlayerPrefs.GetInt("TotalWispsCollected") - D3[decCount];
						PlayerPrefs.SetInt("TotalWispsCollected", (int)WC);
						PlayerPrefs.SetFloat("Price", D3[decCount]);

						if (disCount == 4) {
							wcText.text = "" + WC;
							decCount = 0;
							disCount = 0;
							break;
						}
						decCount++;
						disCount++;
						break;
					}
				}
			}

			if (HandLevel == 4 && upClicked) {
				for (int i = 0; i < D4.Length; i++) {
					if (WC >= D4[decCount]) {
						startFill = true;

						Sounds_Manager.Instance.Upgrade_Sound();

						WC = PlayerPrefs.GetInt("TotalWispsCollected") - D4[decCount];
						PlayerPrefs.SetInt("TotalWispsCollected", (int)WC);
						PlayerPrefs.SetFloat("Price", D4[decCount]);

						if (disCount == 4) {
							wcText.text = "" + WC;
							decCount = 0;
							disCount = 0;
							break;
						}
						decCount++;
						disCount++;
						break;
					}
				}
			}

			if (HandLevel == 5 && upClicked) {
				for (int i = 0; i < D5.Length; i++) {
					if (WC >= D5[decCount]) {
						startFill = true;

						Sounds_Manager.Instance.Upgrade_Sound();

						WC = PlayerPrefs.GetInt("TotalWispsCollected") - D5[decCount];
						PlayerPrefs.SetInt("TotalWispsCollected", (int)WC);
						PlayerPrefs.SetFloat("Price", D5[decCount]);

						if (disCount == 4) {
							wcText.text = "" + WC;
							decCount = 0;
							disCount = 0;
							break;
						}
						decCount++;
						disCount++;
						break;
					}
				}
			}

			if (HandLevel == 6 && upClicked) {
				for (int i = 0; i < D6.Length; i++) {
					if (WC >= D6[decCount]) {
						startFill = true;

						Sounds_Manager.Instance.Upgrade_Sound();

						WC = PlayerPrefs.GetInt("TotalWispsCollected") - D6[decCount];
						PlayerPrefs.SetInt("TotalWispsCollected", (int)WC);
						PlayerPrefs.SetFloat("Price", D6[decCount]);

						if (disCount == 4) {
							wcText.text = "" + WC;
							decCount = 0;
							disCount = 0;
							break;
						}
						decCount++;
						disCount++;
						break;
					}
				}
			}

			if (HandLevel == 7 && upClicked) {
				for (int i = 0; i < D7.Length; i++) {
					if (WC >= D7[decCount]) {
						startFill = true;

						Sounds_Manager.Instance.Upgrade_Sound();

						WC = PlayerPrefs.GetInt("TotalWispsCollected") - D7[decCount];
						PlayerPrefs.SetInt("TotalWispsCollected", (int)WC);
						PlayerPrefs.SetFloat("Price", D7[decCount]);

						if (disCount == 4) {
							wcText.text = "" + WC;
							decCount = 0;
							disCount = 0;
							break;
						}
						decCount++;
						disCount++;
						break;
					}
				}
			}
		}
	}

    /// <summary>
    /// pW1 to pW4 share one pattern with different amounts. Each lowers walletCount with no lower
    /// bound, adds the same amount to the wisp total in memory and in PlayerPrefs, then has the two
    /// managers refresh.
    /// </summary>
    public void pW1()
    {
		walletCount = (walletCount - 1000);
		wallet.text = "" + walletCount;
		WC = WC + 1000;
        PlayerPrefs.SetInt("TotalWispsCollected", PlayerPrefs.GetInt("TotalWispsCollected")+1000);
        WispNKills_Mgr.Instance.UpdateWisps();
        HandPropertiesManager.Instance.CheckForLevel_UP();
	}

    public void pW2()
    {
		walletCount = (walletCount - 100);
		wallet.text = "" + walletCount;
		WC = WC + 100;
		PlayerPrefs.SetInt("TotalWispsCollected", PlayerPrefs.GetInt("TotalWispsCollected")+100);
        WispNKills_Mgr.Instance.UpdateWisps();
        HandPropertiesManager.Instance.CheckForLevel_UP();
	}

    public void pW3()
    {
		walletCount = (walletCount - 200);
		wallet.text = "" + walletCount;
		WC = WC + 200;
		PlayerPrefs.SetInt("TotalWispsCollected", PlayerPrefs.GetInt("TotalWispsCollected")+200);
        WispNKills_Mgr.Instance.UpdateWisps();
        HandPropertiesManager.Instance.CheckForLevel_UP();
	}

    public void pW4()
    {
		walletCount = (walletCount - 500);
		wallet.text = "" + walletCount;
		WC = WC + 500;
		PlayerPrefs.SetInt("TotalWispsCollected", PlayerPrefs.GetInt("TotalWispsCollected")+500);
        WispNKills_Mgr.Instance.UpdateWisps();
        HandPropertiesManager.Instance.CheckForLevel_UP();
	}

    public void pW5()
    {
        // Sets the flag on the HandBehaviour instance and saves it under "PurchaseDoubleFlick" so
        // it persists.
        HandBehaviour.Instance.BuyDoubleClick = true;
		PlayerPrefs.SetInt("PurchaseDoubleFlick", 1);
    }


}
