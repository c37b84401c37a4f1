/*
 * Keeps the game's no-ads flag, high score and coin count in memory, seeds them from PlayerPrefs
 * in Start, and then reconciles them with PlayFab through PlayFabManager whenever the client is
 * logged in. A per-frame coroutine handles each value the same way. A "SavedToCloud" flag of
 * "true" triggers one cloud load. A flag of "false" pushes the local value up. Any non-empty value
 * PlayFabManager holds overwrites memory and PlayerPrefs and raises the matching public Changed
 * flag. The change methods clear that cached cloud value so another load can run. It can also show
 * an Android toast on the UI thread.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Harici platformlardan veri çekmek için. (Ör.: Android: Shared Pref.)
/// </summary>

public class DataGetter : MonoBehaviour
{
    /// <summary>
    /// Set by the first copy's Start; later copies see it non-null and destroy themselves.
    /// </summary>
    public static DataGetter Instance
    {
        get;
        set;
    }

    public string noAds = "no";
    public string score = "0";
    public string coin = "0";

    string cloudAds, cloudScore, cloudCoin;
    /// <summary>
    /// One-shot guards so each load request is issued only once until the matching change method
    /// resets it.
    /// </summary>
    bool adsGetted, scoreGetted, coinGetted;

    /// <summary>
    /// Set to true here whenever a cloud value is applied; this class never sets them back to
    /// false.
    /// </summary>
    public bool adsChanged, scoreChanged, coinChanged;

    AndroidJavaObject currentActivity;
    string toastString = string.Empty;

    public bool rewardBasedEventHandlersSet, rewardLoaded;

    public string lang = "en"; //language

    void Start()
    {
        // Keeps a single instance across scenes: a later copy destroys itself and goes no further.
        if (Instance)
        {
            DestroyImmediate(gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }

        // An empty stored string counts as absent, so the "no" default stays.
        if (PlayerPrefs.HasKey("no_ads") && !PlayerPrefs.GetString("no_ads").Equals(""))
        {
            noAds = PlayerPrefs.GetString("no_ads");
        }

        if (PlayerPrefs.HasKey("rgbHighScore"))
        {
            // The high score is stored as an int, so it is turned into text: 42 becomes "42".
            score = PlayerPrefs.GetInt("rgbHighScore") + "";
        }

        if (PlayerPrefs.HasKey("coin") && !PlayerPrefs.GetString("coin").Equals(""))
        {
            coin = PlayerPrefs.GetString("coin");
        }

        // A missing or empty flag defaults to "true", so the first logged-in frame loads from the
        // cloud rather than uploading local data.
        if (!PlayerPrefs.HasKey("adsSavedToCloud") || PlayerPrefs.GetString("adsSavedToCloud").Equals(""))
        {
            PlayerPrefs.SetString("adsSavedToCloud", "true");
        }

        if (!PlayerPrefs.HasKey("coinSavedToCloud") || PlayerPrefs.GetString("coinSavedToCloud").Equals(""))
        {
            PlayerPrefs.SetString("coinSavedToCloud", "true");
        }

        if (!PlayerPrefs.HasKey("scoreSavedToCloud") || PlayerPrefs.GetString("scoreSavedToCloud").Equals(""))
        {
            PlayerPrefs.SetString("scoreSavedToCloud", "true");
        }

        StartCoroutine(manageSavings());
    }

    IEnumerator manageSavings()
    {
        while (true)
        {
            // Polls once per frame, after rendering; the loop never exits, so the coroutine lives
            // as long as this object.
            yield return new WaitForEndOfFrame();

            if (PlayFab.PlayFabClientAPI.IsClientLoggedIn()) //If user logged in
            {
                //SCORE SAVING PART

                if (!scoreGetted && PlayerPrefs.GetString("scoreSavedToCloud").Equals("true"))
                {
                    PlayFabManager.Instance.loadScore();
                    scoreGetted = true;
                }
                else if (PlayerPrefs.HasKey("scoreSavedToCloud") && PlayerPrefs.GetString("scoreSavedToCloud").Equals("false"))
                {
                    PlayFabManager.Instance.saveScore(PlayerPrefs.GetInt("rgbHighScore") + "");
                    cloudScore = PlayerPrefs.GetInt("rgbHighScore") + "";
                    score = cloudScore;
                }

                // A non-empty string means PlayFabManager holds a cloud result. Until changeScore
                // clears it, this block re-applies that result and sets scoreChanged on every
                // frame.
                if (PlayFabManager.Instance.score.Length > 0)
                {
                    cloudScore = PlayFabManager.Instance.score;

                    // "NoData" is treated as zero; any other value must parse as an int, or
                    // int.Parse throws.
                    if (cloudScore.Equals("NoData"))
                    {
                        score = "0";
                        PlayerPrefs.SetInt("rgbHighScore", int.Parse(score));
                    }
                    else
                    {
                        score = cloudScore;
                        PlayerPrefs.SetInt("rgbHighScore", int.Parse(score));
                    }

                    scoreChanged = true;
                }



                //ADS SAVING PART

                if (!adsGetted && PlayerPrefs.GetString("adsSavedToCloud").Equals("true"))
                {
                    PlayFabManager.Instance.loadNoAds();
                    adsGetted = true;
                }
                else if (PlayerPrefs.HasKey("adsSavedToCloud") && PlayerPrefs.GetString("adsSavedToCloud").Equals("false"))
                {
                    PlayFabManager.Instance.saveNoAds(PlayerPrefs.GetString("no_ads"));
                    cloudAds = PlayerPrefs.GetString("no_ads");
                    noAds = cloudAds;
                }

                if (PlayFabManager.Instance.no_ads.Length > 0)
                {
                    cloudAds = PlayFabManager.Instance.no_ads;

                    // As with score, "NoData" resets the flag to "no" locally and in PlayerPrefs.
                    if (cloudAds.Equals("NoData"))
                    {
                        noAds = "no";
                        PlayerPrefs.SetString("no_ads", noAds);
                    }
                    else
                    {
                        noAds = cloudAds;
                        PlayerPrefs.SetString("no_ads", noAds);
                    }

                    adsChanged = true;
                }


                //COIN SAVING PART

                if (!coinGetted && PlayerPrefs.GetString("coinSavedToCloud").Equals("true"))
                {
                    PlayFabManager.Instance.loadCoin();
                    coinGetted = true;
                }
                else if (PlayerPrefs.HasKey("coinSavedToCloud") && PlayerPrefs.GetString("coinSavedToCloud").Equals("false"))
                {
                    PlayFabManager.Instance.saveCoin(PlayerPrefs.GetString("coin"));
                    cloudCoin = PlayerPrefs.GetString("coin");
                    coin = cloudCoin;
                }

                if (PlayFabManager.Instance.coin.Length > 0)
                {
                    cloudCoin = PlayFabManager.Instance.coin;

                    // "NoData" becomes "0"; otherwise the cloud text is copied as-is, without
                    // parsing.
                    if (cloudCoin.Equals("NoData"))
                    {
                        coin = "0";
                        PlayerPrefs.SetString("coin", coin);
                    }
                    else
                    {
                        coin = cloudCoin;
                        PlayerPrefs.SetString("coin", coin);
                    }

                    coinChanged = true;
                }
            }
        }
    }

    /// <summary>
    /// Emptying PlayFabManager's score stops the apply block. Resetting scoreGetted allows a fresh
    /// load on the next frame if the flag is "true".
    /// </summary>
    public void changeScore()
    {
        PlayFabManager.Instance.score = string.Empty;
        cloudScore = null;
        scoreGetted = false;
    }

    public void changeAds()
    {
        PlayFabManager.Instance.no_ads = string.Empty;
        cloudAds = null;
        adsGetted = false;
    }

    public void changeCoin()
    {
        PlayFabManager.Instance.coin = string.Empty;
        cloudCoin = null;
        coinGetted = false;
    }

    public void destroyObjectScripts()
    {
        DestroyImmediate(gameObject);
    }

    //AN OPTIONAL FUNCTION FOR TOAST MESSAGE (ANDROID)
    public void MyShowToastMethod()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            showToastOnUiThread("Check your connection");
        }
    }

    /// <summary>
    /// The text goes into a field because the runnable takes no arguments; showToast reads it later
    /// on the Android UI thread.
    /// </summary>
    private void showToastOnUiThread(string toastString)
    {
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        this.toastString = toastString;
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(showToast));
    }

    private void showToast()
    {
        Debug.Log("Running on UI thread");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastString);
        // The Java string and the LENGTH_SHORT constant are passed to Toast.makeText, which builds
        // the toast shown on the next line.
        AndroidJavaObject toast = Toast.CallStatic<AndroidJavaObject>("makeText", context, javaString, Toast.GetStatic<int>("LENGTH_SHORT"));
        toast.Call("show");
    }

    private void setLang()
    {
        // Turkish maps to "tr"; every other system language falls back to "en".
        if (Application.systemLanguage.Equals(SystemLanguage.Turkish))
        {
            lang = "tr";
        }
        else
        {
            lang = "en";
        }
    }
}
