/*
 * Counts a number up inside a Text. Setting startCountUp starts a coroutine that adds 1 every
 * timeGap seconds until currentValue reaches TargetValue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class countUp_Value : MonoBehaviour
{
    public Text TargetText;
    public string PreText;
    public float TargetValue;
    public float timeGap;

    public float currentValue;

    public bool startCountUp;
    bool startedCounting;

	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
	    // startedCounting blocks a second coroutine while one is running. A request made during
	    // that time stays set and starts a new count once the first one ends.
	    if(startCountUp && !startedCounting)
        {
            startCountUp = false;
            startedCounting = true;
            StartCoroutine(CountUP());
        }
	}

    IEnumerator CountUP()
    {
        // The value steps by whole units, so a fractional target is overshot. For example,
        // counting from 0 to 2.5 shows 1, 2, then 3.
        while(currentValue<TargetValue)
        {
            currentValue += 1;
            TargetText.text = PreText + currentValue;
            yield return new WaitForSeconds(timeGap);
        }
        startedCounting = false;
    }
}
