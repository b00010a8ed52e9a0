/*
 * Shows a loading screen that counts 0 to 100 percent on a fill bar and text, then lets the
 * preloaded "off road map" scene take over, and saves the time limit for the chosen level. Start
 * resets the time scale, hides both banners if a "Mobile_AD" object exists, begins the async load
 * with activation held back, starts the counter and calls checkTime. The counter runs on time
 * alone, not on load progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Image LevelSCR;
    private AsyncOperation ASY;
    private float COUNTER = 0f;
    public Text countertxt;

    // Use this for initialization
    void Start()
    {

        // WaitForSeconds runs on scaled time, so a time scale left at 0 would freeze the counter.
        Time.timeScale = 1.0f;
        //Hide Ads
        GameObject Ads = GameObject.Find("Mobile_AD");
        if(Ads){
            GoogleMobileAdsDemoScript googleMobileAdsDemoScript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
            googleMobileAdsDemoScript.HideBannerTop();
            googleMobileAdsDemoScript.HideBannerAds();
        }

        ASY = SceneManager.LoadSceneAsync("off road map");
        // Unity holds the loaded scene back until this flag turns true, so the switch waits for
        // the counter to reach 100.
        ASY.allowSceneActivation = false;
        // The coroutine is started by name so that the StopCoroutine call with the same string can
        // stop it.
        StartCoroutine("StartCounter");
        checkTime();
    }

    IEnumerator StartCounter()
    {
        while (true)
        {
            // Each tick waits at least 0.01 s and at least one frame, so 100 ticks take about 1.7
            // seconds at 60 frames per second.
            yield return new WaitForSeconds(0.01f);
            COUNTER += 1f;
            LevelSCR.fillAmount = COUNTER / 100f;
            countertxt.text = string.Empty + COUNTER + "%";
            if (COUNTER >= 100)
            {
                StopCoroutine("StartCounter");
                ASY.allowSceneActivation = true;
            }
        }

    }

    /// <summary>
    /// Maps each level from 1 to 25 to a "Timer" value, so level 3 gives 150; any other level
    /// leaves the saved value as it was.
    /// </summary>
    void checkTime()
    {
        int level = PlayerPrefs.GetInt("Level");

        if (level == 1)
        {
            PlayerPrefs.SetFloat("Timer", 45);
        }
        else if (level == 2)
        {
            PlayerPrefs.SetFloat("Timer", 80);
        }
        else if (level == 3)
        {
            PlayerPrefs.SetFloat("Timer", 150);
        }
        else if (level == 4)
        {
            PlayerPrefs.SetFloat("Timer", 155);
        }
        else if (level == 5)
        {
            PlayerPrefs.SetFloat("Timer", 235);
        }
        else if (level == 6)
        {
            PlayerPrefs.SetFloat("Timer", 310);
        }
        else if (level == 7)
        {
            PlayerPrefs.SetFloat("Timer", 125);
        }
        else if (level == 8)
        {
            PlayerPrefs.SetFloat("Timer", 260);
        }
        else if (level == 9)
        {
            PlayerPrefs.SetFloat("Timer", 190);
        }
        else if (level == 10)
        {
            PlayerPrefs.SetFloat("Timer", 160);
        }
        else if (level == 11)
        {
            PlayerPrefs.SetFloat("Timer", 255);
        }
        else if (level == 12)
        {
            PlayerPrefs.SetFloat("Timer", 205);
        }
        else if (level == 13)
        {
            PlayerPrefs.SetFloat("Timer", 300);
        }
        else if (level == 14)
        {
            PlayerPrefs.SetFloat("Timer", 265);
        }
        else if (level == 15)
        {
            PlayerPrefs.SetFloat("Timer", 265);
        }
        else if (level == 16)
        {
            PlayerPrefs.SetFloat("Timer", 165);
        }
        else if (level == 17)
        {
            PlayerPrefs.SetFloat("Timer", 300);
        }
        else if (level == 18)
        {
            PlayerPrefs.SetFloat("Timer", 165);
        }
        else if (level == 19)
        {
            PlayerPrefs.SetFloat("Timer", 370);
        }
        else if (level == 20)
        {
            PlayerPrefs.SetFloat("Timer", 235);
        }
        else if (level == 21)
        {
            PlayerPrefs.SetFloat("Timer", 230);
        }
        else if (level == 22)
        {
            PlayerPrefs.SetFloat("Timer", 270);
        }
        else if (level == 23)
        {
            PlayerPrefs.SetFloat("Timer", 160);
        }
        else if (level == 24)
        {
            PlayerPrefs.SetFloat("Timer", 240);
        }
        else if (level == 25)
        {
            PlayerPrefs.SetFloat("Timer", 270);
        }

    }
}
