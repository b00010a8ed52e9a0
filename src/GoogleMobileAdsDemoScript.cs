/*
 * Keeps one ad and settings object alive across scenes, seeds first-run saved data and passes ad
 * requests to AdNetwork. Awake keeps the first instance, destroys any later copy and marks the
 * survivor DontDestroyOnLoad, so Instance points to the one that outlives scene loads. Start
 * writes the defaults for coins, prices, unlocks, level and per-car upgrades only while
 * "FirstTimeInstall" reads 0, then sets it nonzero so they are written once. Rewarded is the
 * completion callback given to AdNetwork for rewarded videos, and it picks the payout from flags
 * in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
 



public class GoogleMobileAdsDemoScript : MonoBehaviour {


      private static GoogleMobileAdsDemoScript instance;
    public static GoogleMobileAdsDemoScript Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
 

    // Start is called before the first frame update
    void Start()
    {
       
        // PlayerPrefs.GetInt returns 0 for a missing key, so this branch runs on a fresh install,
        // and the nonzero 12345 written at its end skips it on every later start.
        if (PlayerPrefs.GetInt("FirstTimeInstall") == 0)
        {
            PlayerPrefs.SetInt("GetCoins", 200);
            PlayerPrefs.SetInt("0price", 0);
            PlayerPrefs.SetInt("1price", 2500);
            PlayerPrefs.SetInt("2price", 4200);
            PlayerPrefs.SetInt("3price", 5500);

            PlayerPrefs.SetInt("0UnLock", 1);
            PlayerPrefs.SetInt("1UnLock", 0);
            PlayerPrefs.SetInt("2UnLock", 0);
            PlayerPrefs.SetInt("3UnLock", 0);


            PlayerPrefs.SetInt("CarUnlock1", 4);
            PlayerPrefs.SetInt("CarUnlock2", 10);
            PlayerPrefs.SetInt("CarUnlock3", 14);

            PlayerPrefs.SetInt("Total_Coin", 300);
            PlayerPrefs.SetInt("unlockLevel", 20);


            PlayerPrefs.SetInt("Level", 1); //Default Level

            // Cars 0 to 3 match the four price and unlock keys above, and each starts at upgrade
            // level 0 for speed, brake and steering.
            for (int i = 0; i < 4; i++)
            {
                PlayerPrefs.SetInt("CarSpeedLevel" + i, 0);
                PlayerPrefs.SetInt("CarBrakeLevel" + i, 0);
                PlayerPrefs.SetInt("CarSteeringLevel" + i, 0);

            }
            PlayerPrefs.SetInt("FirstTimeInstall", 12345); //Default value   


        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void HideBannerTop()
    {
        AdNetwork.HideBanner("top");
    }
    public void ShowBannerAds()
    {
        AdNetwork.ShowBanner("bottom");
    }
    public void HideBannerAds()
    {
        AdNetwork.HideBanner("bottom");
    }
    public void Show_I()
    {
        AdNetwork.ShowInterstitial();
    }
    public void Show_R()
    {
        AdNetwork.ShowRewardedVideo(Rewarded);
    }

    /// <summary>
    /// The flag that PLAY_AREA sets just before the video says what it pays, and is cleared once
    /// used; with neither, as in the menus, the video pays "GetCoins" coins.
    /// </summary>
    void Rewarded()
    {
        if (PlayerPrefs.GetInt("Time") == 1)
        {
            PlayerPrefs.SetInt("Time", 0);
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PLAY_AREA>().Givefull_Time();
        }
        else if (PlayerPrefs.GetInt("GameOver") == 1)
        {
            PlayerPrefs.SetInt("GameOver", 0);
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<PLAY_AREA>().Givefull_Life();
        }
        else
        {
            // With the first-run defaults of 300 coins and a "GetCoins" of 200, one video raises
            // the total to 500.
            PlayerPrefs.SetInt("Total_Coin", PlayerPrefs.GetInt("Total_Coin") + PlayerPrefs.GetInt("GetCoins"));
        }
    }

    public void MoreGames()
    {
        Application.OpenURL("market://search?q=pub:App+Studio");
    }
    public void RateUs()
    {
        Application.OpenURL("market://details?id=com.appstudio.truckparking");
    }
}
