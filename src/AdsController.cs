/*
 * Routes game events to interstitial and rewarded-video calls on the ConsoliAds instance and
 * records rewarded-video completion in a static string. Awake keeps the object across scene loads,
 * and Start publishes it through _adsController and subscribes Reward to the rewarded-video
 * completion event. Each event method passes a fixed index to ShowInterstitial, while
 * REWARDED_VIDEO passes 6 to ShowRewardedVideo.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdsController : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static AdsController _adsController;

    /// <summary>
    /// Set to "Shown" by Reward when a rewarded video is watched to the end; KeyToCheck unlocks only
    /// when it reads exactly "Shown".
    /// </summary>
    public static string videoResult = string.Empty;

	// Use this for initialization
	void Start () {
        _adsController = this;
        ConsoliAds.onRewardedVideoAdCompletedEvent += Reward;
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void SHOW_CHARTBOOST()
    {
    }

    public void SHOW_UNITY()
    {
    }


    public void SHOW_ADMOB_INTERSTITIAL()
    {
    }


    public void SHOW_REWARDED_UNITY()
    {
        Debug.Log("RewardedUnity Called");
        REWARDED_VIDEO();
    }

    public void SHOW_APPLOVIN()
    {
    }

    public void SHOW_AD_ON_LOADING(int adInt)
    {
        // Any other value is forwarded as the interstitial index, e.g. 3 shows index 3; a value of
        // 10 shows nothing.
        if (adInt != 10)
        {
            ConsoliAds.Instance.ShowInterstitial(adInt);
        }
    }


    public void Reward()
    {
        videoResult = "Shown";
    }

    public void MAIN_MENU()
    {
        ConsoliAds.Instance.ShowInterstitial(0);
    }

    public void LOADING_1()
    {
        ConsoliAds.Instance.ShowInterstitial(1);
    }

    public void LOADING_2()
    {
        ConsoliAds.Instance.ShowInterstitial(2);
    }

    public void ON_PAUSE()
    {
        ConsoliAds.Instance.ShowInterstitial(3);
    }

    public void ON_SUCCESS()
    {
        ConsoliAds.Instance.ShowInterstitial(4);
    }

    public void ON_FAIL()
    {
        ConsoliAds.Instance.ShowInterstitial(5);
    }

    public void REWARDED_VIDEO()
    {
        ConsoliAds.Instance.ShowRewardedVideo(6);
    }

    public void ON_EXIT()
    {
        ConsoliAds.Instance.ShowInterstitial(7);
    }

    public void SHOW_NOTHING()
    {
    }
}
