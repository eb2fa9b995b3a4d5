/*
 * Captures the screen to a numbered PNG when S is pressed and shows a saved capture on a RawImage
 * that it finds by name. Awake finds that object and hides it. Update calls ScreenCapture, which
 * runs CaptureScreen_Method2 to request a capture and load the previous file into the shared tex.
 * It then starts TurnOnQuad, which waits one second, reloads tex from Screenshot.png if that file
 * exists, and shows the object. Both loaders write to the same tex and material, so whichever
 * loads last is what appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class CaptureScreenShot : MonoBehaviour
{
    /// <summary>
    /// Set in Start, not Awake, so other scripts reading it during their own Awake still see null.
    /// </summary>
    public static CaptureScreenShot Instance;
    public Texture2D tex;
    byte[] fileData;
    public GameObject TempQuad;

    void Awake()
    {
        // GameObject.Find only sees active objects, so the RawImage object must be active when the
        // scene loads; it then stays hidden until TurnOnQuad shows it.
        TempQuad = GameObject.Find("RawImage");
        TempQuad.SetActive(false);
        TempQuad.GetComponent<RawImage>().enabled = true;

    }
    void Start()
    {
        Instance = this;
    }

    // Hold S to take a screenshot
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so a press captures once.
        if (Input.GetKeyDown(KeyCode.S))
        {
            ScreenCapture();
        }
    }

    public void ScreenCapture()
    {
        print("Taking ScreenShot");
        


        CaptureScreen_Method2();

        print("Took ScreenShot");
        StartCoroutine(TurnOnQuad());



    }

    IEnumerator TurnOnQuad()
    {
        // WaitForSeconds counts scaled time, so while UIManager.onPause holds timeScale at 0 this
        // wait does not finish.
        yield return new WaitForSeconds(1);
        if (File.Exists("Screenshot.png"))
        {
            fileData = File.ReadAllBytes("Screenshot.png");
            // The 2x2 size is a placeholder; LoadImage resizes the texture to match the image it
            // decodes.
            if (tex == null) tex = new Texture2D(2, 2);
            TempQuad.gameObject.GetComponent<RawImage>().material.mainTexture = tex;
            tex.LoadImage(fileData);
        }
        TempQuad.SetActive(true);

    }

    public void CaptureScreen_Method1()
    {
        // Writes the fixed name Screenshot.png, which is the file TurnOnQuad looks for.
        Application.CaptureScreenshot("Screenshot.png");
    }

    public void CaptureScreen_Method2()
    {
        print("Application.persistentDataPath=" + Application.persistentDataPath);
        var basedir = "FlickerScreen";
        var filename = "";
        // Tries names 0 through 1000, 1001 in all, and uses the first free one; if every one
        // already exists, nothing is captured.
        for (int cnt = 1000, n = 0; n <= cnt; ++n)

        {

            // On Android the file goes under persistentDataPath; elsewhere the relative name
            // resolves against the working directory.
            if (Application.platform == RuntimePlatform.Android)
            {
                filename = Application.persistentDataPath + "/" + basedir + n + ".png"; 
            }
            else
                filename = basedir + n + ".png";

            if (!File.Exists(filename))
            {
                Application.CaptureScreenshot(filename);
                print("ScreenDUMP made!");
                print(n);
                print(basedir);
                print("Reading Daaata");
                // Application.CaptureScreenshot writes the file after this call returns, so the
                // previous capture, n-1, is read instead. With files 0 to 4 present, 5 is
                // requested and 4 is shown. On the first capture there is none yet, and the quad
                // keeps its texture until TurnOnQuad.
                if (Application.platform == RuntimePlatform.Android)
                {
                    if (n > 0)
                    {
                        filename = Application.persistentDataPath + "/" + basedir + (n - 1) + ".png";
                    }
                    else
                    {
                        filename = Application.persistentDataPath + "/" + basedir + 0 + ".png";

                    }
                }
                else
                    filename = basedir + (n - 1) + ".png";
                // With n at 0, the name checked is file 0 on Android, which was only just
                // requested, or FlickerScreen-1.png elsewhere, which this code never writes, so
                // the loop ends without loading.
                if (!File.Exists(filename))
                    break;
                fileData = File.ReadAllBytes(filename);
                if (tex == null) tex = new Texture2D(2, 2);
                TempQuad.gameObject.GetComponent<RawImage>().material.mainTexture = tex;
                tex.LoadImage(fileData);
                print("Read Daaata");
                break;
            }
            else
            {
                print("filename already exists");
                print(n);
            }
           
        }

    }
}
