/*
 * Runs a timed energy meter: a step count saved in PlayerPrefs grows by one each time a stored
 * time of day passes, and shrinks when a drain is requested, while an Image fill animates toward
 * the fraction for the current step. Start restores the saved step, credits extra steps for time
 * already past the saved due time, and sets the starting fill. Each Update refreshes the countdown
 * label, then refills while the due time has passed, or drains after setFillInverse. When either
 * movement finishes, it writes the step and a new due time, TimeToAdd seconds later, under "TAD".
 * Finishing a drain starts play through MenuAnim.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class EnergyBar : MonoBehaviour
{
    /// <summary>
    /// Image whose fillAmount is animated; it rises to stopOffset and drains down to negStopOffset.
    /// </summary>
    public Image energyFill;

    /// <summary>
    /// Fill change per second, scaled by Time.deltaTime, used for both filling and draining.
    /// </summary>
    public float speed;

    /// <summary>
    /// Stored step count, saved as "InitialStep"; filling stops adding steps at 11, and countdown
    /// labels exist only for steps 1 to 10.
    /// </summary>
    public float currentStep;

    /// <summary>
    /// Fill fraction where filling stops, currentStep / totalSteps, kept within 0.1 to 1 by Update.
    /// </summary>
    public float stopOffset;

    /// <summary>
    /// Divisor that turns a step into a fill fraction: 10 gives 0.1 per step.
    /// </summary>
    public float totalSteps;

    /// <summary>
    /// Fill fraction where a drain ends, two steps below currentStep: totalSteps 10 and currentStep
    /// 5 give 0.3.
    /// </summary>
    public float negStopOffset;

    /// <summary>
    /// Allows filling; the shown code only ever sets it to true (setFill and the end of each fill
    /// or drain).
    /// </summary>
    bool startFill;

    /// <summary>
    /// Set by setFillInverse to start a drain and cleared when it ends; while set, Update skips
    /// CalculateEqual.
    /// </summary>
    bool fillInverse;

    /// <summary>
    /// Set together with equal when the due time passes; a fill only completes and adds a step
    /// while both are true.
    /// </summary>
    bool barFilled;

    /// <summary>
    /// True once the current time has reached "TAD"; cleared after each fill or drain so the next
    /// step waits for the new due time.
    /// </summary>
    bool equal;

    /// <summary>
    /// Seconds between steps, and also the window SinceTAD treats as still ahead.
    /// </summary>
    public int TimeToAdd;

    /// <summary>
    /// TimeToAdd as a TimeSpan, turned back into seconds whenever a new due time is set.
    /// </summary>
    TimeSpan Bar;

    TimeSpan t;

    TimeSpan d;

    TimeSpan c;

    TimeSpan s;

    float ft;

    float ttemp;

    float dtemp;

    float ctemp;

    float stemp;

    float currentTime;

    float filledTime;

    float depletedTime;

    /// <summary>
    /// Seconds left until the due time; TimerDisplay counts it down each frame, and it resets to
    /// TimeToAdd when a new due time is set.
    /// </summary>
    float addTime2;

    /// <summary>
    /// Due time set after a fill, in seconds of the day, wrapped at 86400.
    /// </summary>
    float timeAgain;

    float currStep;

    float initStep;

    float timeAgain2;

    /// <summary>
    /// Seconds past the due time at startup, capped at 100; it stays 0 when the due time is still
    /// ahead.
    /// </summary>
    float timeDiff;

    float timeDiff2;

    public List<GameObject> Bars;

    /// <summary>
    /// Set to the last EnergyBar to run Start.
    /// </summary>
    public static EnergyBar Instance;
    //Set if gameplay is ready
    bool canStartGameplay;
    //Start
    void Start()
    {
        Instance = this;
        // Times are seconds since midnight from TimeOfDay, so they are compared through SinceTAD,
        // which reads them across midnight.
        s = DateTime.Now.TimeOfDay;
        stemp = (float)s.TotalSeconds;
        // StartTime is overwritten with the current time before it is read, so the
        // SinceTAD(StartTime) calls below measure from now.
        PlayerPrefs.SetFloat("StartTime", stemp);

        // Seconds until the due time: with TAD 3600, now 3500 and TimeToAdd 300, SinceTAD gives
        // -100, so the countdown starts at 100.
        addTime2 = -SinceTAD(PlayerPrefs.GetFloat("StartTime"));
        currentStep = PlayerPrefs.GetFloat("InitialStep");
        barFilled = false;

        Bar = new TimeSpan(0, 0, TimeToAdd);
        // currentTime must be set before CalculateEqual, which may mark the step as due and start
        // filling.
        CalculateTime();
        CalculateEqual();
        calculatestepOffset();
        calculateNegstepOffset();

        if (SinceTAD(PlayerPrefs.GetFloat("StartTime")) >= 0)
        {
            timeDiff = SinceTAD(PlayerPrefs.GetFloat("StartTime"));
            // Catch-up credit is one step per whole 10 seconds past the due time, and the
            // 100-second cap limits it to 10 steps; 47 seconds adds 4.
            if (timeDiff >= 10f && PlayerPrefs.GetFloat("InitialStep") <= 11)
            {
                if (timeDiff > 100.0f)
                {
                    timeDiff = 100.0f;
                }

                currentStep += (int)(timeDiff / 10);
            }

        }

        // With under 10 seconds of credit, the fill shows 0.1 below the saved step's tenth;
        // otherwise it shows currentStep / 10, which uses 10 rather than totalSteps.
        if (timeDiff >= 10f)
        {
            energyFill.fillAmount = currentStep / 10;

        }
        else
        {
            energyFill.fillAmount = (PlayerPrefs.GetFloat("InitialStep") / 10) - 0.1f;

        }
        // Caps the credited step count at 11; this runs after fillAmount has already been set from
        // the uncapped value.
        if (currentStep >= 11.0f)
        {
            currentStep = 11.0f;

        }
    }

    /// <summary>
    /// Once currentTime is at or past "TAD" as read by SinceTAD, marks the step as due and starts
    /// filling; otherwise only clears equal, leaving barFilled unchanged.
    /// </summary>
    void CalculateEqual()
    {

        if (SinceTAD(currentTime) >= 0)
        {
            equal = true;
            barFilled = true;
            setFill();

        }
        else if (SinceTAD(currentTime) < 0)
        {
            equal = false;
        }
    }

    /// <summary>
    /// Seconds since "TAD" on the day's clock, negative while it is still ahead. A due time is set at
    /// most TimeToAdd seconds ahead, so one further ahead fell due on an earlier day.
    /// </summary>
    float SinceTAD(float time)
    {
        // With TimeToAdd 300: time 100 and TAD 86300 give 200, so 200 s late across midnight; time
        // 86200 and TAD 100 give 86100, which lies in the last 300 s of the wrap, so the result is
        // -300, due in 300 s.
        float since = (time - PlayerPrefs.GetFloat("TAD") + 86400f) % 86400f;
        return since >= 86400f - TimeToAdd ? since - 86400f : since;
    }

    void CalculateTime()
    {
        // Stores the current second of the day under "Current" and reads it back into currentTime.
        c = DateTime.Now.TimeOfDay;
        ctemp = (float)c.TotalSeconds;
        PlayerPrefs.SetFloat("Current", ctemp);
        currentTime = PlayerPrefs.GetFloat("Current");

    }

    // Update is called once per frame
    void Update()
    {
        // The label reads currentStep and addTime2 before the branches below change them this
        // frame.
        TimerDisplay();

        // Clamps the fill targets; a negStopOffset at or below 0.1 becomes 0.001, so with
        // totalSteps 10 a drain from step 3 or lower runs almost to empty.
        if (stopOffset >= 1.0f)
        {
            stopOffset = 1.0f;
        }
        else if (stopOffset <= 0.1)
        {
            stopOffset = 0.1f;
        }

        if (negStopOffset >= 1.0f)
        {
            negStopOffset = 1.0f;

        }
        else if (negStopOffset <= 0.1)
        {
            negStopOffset = 0.001f;
        }

        CalculateTime();

        // Filling rises by speed per second until stopOffset, saving the fraction as "InitFill"
        // every frame.
        if (energyFill.fillAmount < stopOffset)
        {
            if (startFill && equal)
            {
                energyFill.fillAmount += speed * Time.deltaTime;
                PlayerPrefs.SetFloat("InitFill", energyFill.fillAmount);
            }

        }
        else if (startFill && equal && barFilled)
        {

            // The fill reached its target while due: record the finish time, add a step, and set
            // the next due time TimeToAdd seconds after it, wrapped at midnight (a finish at 86350
            // with TimeToAdd 300 gives TAD 250).
            t = DateTime.Now.TimeOfDay;
            ttemp = (float)t.TotalSeconds;
            PlayerPrefs.SetFloat("Fill", ttemp);
            filledTime = PlayerPrefs.GetFloat("Fill");
            startFill = true;
            // Clearing equal and barFilled stops this branch from repeating until CalculateEqual
            // sees the new due time pass.
            equal = false;
            barFilled = false;

            if (currentStep < 11.0f)
            {
                currentStep++;
            }

            PlayerPrefs.SetFloat("InitialStep", currentStep);
            calculatestepOffset();
            calculateNegstepOffset();

            ft = (float)Bar.TotalSeconds;
            PlayerPrefs.SetFloat("FT1", ft);
            addTime2 = PlayerPrefs.GetFloat("FT1");

            timeAgain = (filledTime + addTime2) % 86400f;
            PlayerPrefs.SetFloat("TAD", timeAgain);


        }

        // Draining lowers the fill while it is at or above negStopOffset; the exact 0.1 test also
        // keeps it draining at that value.
        if (energyFill.fillAmount >= negStopOffset || energyFill.fillAmount == 0.1f)
        {
            if (fillInverse)
            {
                energyFill.fillAmount -= speed * Time.deltaTime;


            }
        }
        else if (fillInverse && !equal)
        {


            // The drain reached its floor: record the time, drop a step, start play through
            // MenuAnim, and set the next due time TimeToAdd seconds after the drain.
            d = DateTime.Now.TimeOfDay;
            dtemp = (float)d.TotalSeconds;
            PlayerPrefs.SetFloat("Deplete", dtemp);
            fillInverse = false;
            if (currentStep >= 0.0f)
            {
                currentStep--;
                canStartGameplay = true;
                StartGamePlay();

            }
            PlayerPrefs.SetFloat("InitialStep", currentStep);
            startFill = true;
            equal = false;

            calculatestepOffset();
            calculateNegstepOffset();

            ft = (float)Bar.TotalSeconds;
            PlayerPrefs.SetFloat("FT", ft);
            addTime2 = PlayerPrefs.GetFloat("FT");

            timeAgain2 = (PlayerPrefs.GetFloat("Deplete") + addTime2) % 86400f;
            PlayerPrefs.SetFloat("TAD", timeAgain2);


        }

        // CalculateEqual is paused during a drain, so a due time that passes mid-drain is only
        // picked up after the drain ends.
        if (!fillInverse)
        {
            CalculateEqual();

        }

        // These preference reads only feed the log output of setDifference.
        filledTime = PlayerPrefs.GetFloat("Fill");
        depletedTime = PlayerPrefs.GetFloat("Deplete");
        currStep = PlayerPrefs.GetFloat("CurrentStep");
        initStep = PlayerPrefs.GetFloat("InitialStep");

    }

    public void calculatestepOffset()
    {

        stopOffset = (1.0f / totalSteps) * currentStep;
    }

    public void calculateNegstepOffset()
    {

        negStopOffset = (1.0f / totalSteps) * (currentStep - 2);
    }

    public void setFill()
    {

        startFill = true;
    }

    public void setFillInverse()
    {

        fillInverse = true;
    }

    /// <summary>
    /// Logs the timing fields that the end of each Update refreshes.
    /// </summary>
    public void setDifference()
    {

        Debug.Log("Current time : " + currentTime);
        Debug.Log("Filled Time : " + filledTime);
        Debug.Log("Depleted time : " + depletedTime);
        Debug.Log("Time After Addition : " + timeAgain);
        Debug.Log("CurrStep : " + currStep);
        Debug.Log("InitStep : " + initStep);

    }

    /// <summary>
    /// Shows Bars[currentStep - 1] for steps 1 to 10 and hides the rest, so at most one label is
    /// visible, and steps 0, 11 or fractional values hide all of them. The visible label counts
    /// addTime2 down as minutes:seconds without padding (65 s shows 1:5). Bars needs at least 10
    /// entries, each with a Text component.
    /// </summary>
    void TimerDisplay()
    {


        if (currentStep == 1.0f)
        {
            Bars[0].SetActive(true);

            if (Bars[0].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[0].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();



            }
        }
        else
        {
            Bars[0].SetActive(false);

        }
        if (currentStep == 2.0f)
        {
            Bars[1].SetActive(true);

            if (Bars[1].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[1].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();

            }
        }
        else
        {
            Bars[1].SetActive(false);

        }
        if (currentStep == 3.0f)
        {
            Bars[2].SetActive(true);

            if (Bars[2].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[2].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();

            }
        }
        else
        {
            Bars[2].SetActive(false);

        }
        if (currentStep == 4.0f)
        {
            Bars[3].SetActive(true);

            if (Bars[3].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[3].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();

            }
        }
        else
        {
            Bars[3].SetActive(false);

        }
        if (currentStep == 5.0f)
        {
            Bars[4].SetActive(true);

            if (Bars[4].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[4].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();

            }
        }
        else
        {
            Bars[4].SetActive(false);

        }
        if (currentStep == 6.0f)
        {
            Bars[5].SetActive(true);

            if (Bars[5].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[5].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();

            }
        }
        else
        {
            Bars[5].SetActive(false);

        }
        if (currentStep == 7.0f)
        {
            Bars[6].SetActive(true);

            if (Bars[6].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[6].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();

            }
        }
        else
        {
            Bars[6].SetActive(false);

        }
        if (currentStep == 8.0f)
        {
            Bars[7].SetActive(true);

            if (Bars[7].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[7].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();

            }
        }
        else
        {
            Bars[7].SetActive(false);

        }
        if (currentStep == 9.0f)
        {
            Bars[8].SetActive(true);

            if (Bars[8].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[8].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();

            }
        }
        else
        {
            Bars[8].SetActive(false);

        }
        if (currentStep == 10.0f)
        {
            Bars[9].SetActive(true);

            if (Bars[9].activeInHierarchy)
            {
                addTime2 -= Time.deltaTime;
                int mins1 = (int)addTime2 / 60;
                int seconds1 = (int)addTime2 % 60;
                Bars[9].GetComponent<Text>().text = mins1.ToString() + ":" + seconds1.ToString();

            }
        }
        else
        {
            Bars[9].SetActive(false);

        }

    }

    /// <summary>
    /// Starts a drain only when more than one step is stored, and clears canStartGameplay, which
    /// the previous drain's end set.
    /// </summary>
    public void CheckEnergyBar_Status()
    {

        if (currentStep > 1)
        {

            MonoBehaviour.print("You can Play");
            setFillInverse();

            if (canStartGameplay)
            {
                canStartGameplay = false;

            }


        }

    }

    /// <summary>
    /// Depends on MenuAnim.Instance having been assigned in MenuAnim.Start.
    /// </summary>
    public void StartGamePlay()
    {
        MenuAnim.Instance.PlayGameOn();
    }
}
