/*
 * Wraps the ad SDK as a singleton that persists across scenes. It reports whether rewarded videos
 * and interstitials can be shown and shows them with ad unit ids chosen by the Global flag and the
 * platform. SDK callbacks pause and resume game audio and trigger a one-time reward action. A
 * rewarded show stores the caller's action, which runs only when the SDK reports a granted reward
 * and then a close. Interstitials are thinned to every third request and can be switched off by
 * the saved Ads preference.
 */
using UnityEngine;
using Polymer;

public class abADManager : MonoBehaviour
{
    public static abADManager c_;
    public static abADManager c
    {
        get
        {
            if (c_ == null)
                c_ = FindObjectOfType<abADManager>();
            return c_;
        }
    }
    public System.Action RewardSuccAction;
    public bool isRewardReady
    {
        get
        {
            return zisRewardVideoReady;
        }
    }
    public bool isInterstitialReady
    {
        get
        {
            // Only interstitials follow canShowAds, and since zisInterstitialReady returns true,
            // this is the whole test.
            if (!canShowAds)
                return false;
            return zisInterstitialReady;

        }
    }

    public bool canShowAds;
    void Awake()
    {
        // An unset Ads key reads as 0, so ads stay on until a non-zero value is stored.
        canShowAds = PlayerPrefs.GetInt("Ads", 0) == 0;
        // The first instance survives scene loads, and any later one destroys itself.
        if (c_ == null || c_ == this)
        {
            c_ = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    public bool rewardShowing = false;
    public void ShowRewardedVidoe(System.Action Succ, System.Action OnShow = null)
    {
        // rewardShowing prevents a second show while one is in progress; when this check fails,
        // Succ is dropped and never called.
        if (isRewardReady && !rewardShowing)
        {
            if (OnShow != null) OnShow();
            rewardShowing = true;
            RewardSuccAction = null;
            RewardSuccAction = Succ;
            zShowRewardedAd();
        }
        else
        {
            UI_Controller.c.AdNotReady.Play();
        }
    }
    bool skipthistime(string zid, int times)
    {
        PlayerPrefs.SetInt(zid, PlayerPrefs.GetInt(zid, times+1) - 1);
        if (PlayerPrefs.GetInt(zid, times + 1) < 0)
        {
            PlayerPrefs.SetInt(zid, times + 1);
        }
        return PlayerPrefs.GetInt(zid, times + 1) != 0;
    }
    public void ShowInterstitialAd()
    {
        if (isInterstitialReady)
        {
            // Counts ready calls down from 3 and shows only when the count reaches 0: calls one
            // and two return early, and the third resets the counter to 3 and shows.
            PlayerPrefs.SetInt("InterShowTime", PlayerPrefs.GetInt("InterShowTime", 3) - 1);
            if (PlayerPrefs.GetInt("InterShowTime") > 0)
            {
                return;
            }
            else
            {
                PlayerPrefs.SetInt("InterShowTime", 3);
            }

            ZShowInterstitial();
        }
    }
    public string IntersitialId
    {
        get
        {
            if (!Global)
            {
                // Any platform other than Android, including the editor, gets the I_ ids.
                if (Application.platform != RuntimePlatform.Android) return I_China_Interstitial;
                return A_China_Interstitial;
            }
            else
            {
                if (Application.platform != RuntimePlatform.Android) return I_Global_Interstitial;
                return A_Global_Interstitial;
            }
        }
    }

    public string RewardId
    {
        get
        {
            if (!Global)
            {
                if (Application.platform != RuntimePlatform.Android) return I_China_Reward;
                return A_China_Reward;
            }
            else
            {
                if (Application.platform != RuntimePlatform.Android) return I_Global_Reward;
                return A_Global_Reward;
            }
        }
    }
    #region Initilize
    public bool Global = false;

    public string A_China_Banner;
    public string A_Global_Banner;

    public string I_China_Banner;
    public string I_Global_Banner;

    public string A_China_Interstitial;
    public string A_Global_Interstitial;

    public string I_China_Interstitial;
    public string I_Global_Interstitial;

    public string A_China_Reward;
    public string A_Global_Reward;

    public string I_China_Reward;
    public string I_Global_Reward;

    #endregion

    #region Reward



    public string BannerId;
    [HideInInspector]
    public bool isRewarded = false;
    void Start()
    {
        zInitilize();
    }

    private void showLog(string inp_msg)
    {
        Debug.Log(inp_msg);
    }

    #region Polymer SDK

    //插屏广告播放前回调
    //插屏广告播放后回调，插屏广告无论有无播放成功，都会回调这个方法
    //激励广告(视频广告)广告放弃回调，播放失败会回调这个方法，广告放弃不发送奖励
    //激励广告(视频广告)广告关闭回调，有播放成功则发送奖励和回调这个方法，没有播放成功则不发送奖励和回调，广告关闭后不会再次播放多余的广告
    void zInitilize()
    {
        PolyBaseApi.initPolyAdSDK(1);

        // The stored action runs only if this callback has set isRewarded by the time the close
        // callback fires.
        UPSDK.UPRewardDidGivenCallback += (string inp_str1, string inp_str2) =>
                {
                    rewardShowing = false;
                    isRewarded = true;
                };
        UPSDK.UPRewardDidAbandonCallback += (string inp_str1, string inp_str2) =>
                {
                    rewardShowing = false;
                    isRewarded = false;
                    // A video that fails to play gets no close callback, so the audio comes back here.
                    AudioListener.pause = false;
                };
        UPSDK.UPRewardDidCloseCallback += (string inp_str1, string inp_str2) =>
               {
                   rewardShowing = false;
                    // The action is cleared after one run, so a later close without a new show
                    // pays nothing.
                    if (isRewarded)
                   {
                        if (RewardSuccAction != null) RewardSuccAction();
                        RewardSuccAction = null;
                   }
               };
        UPSDK.UPInterstitialDidShowCallback += (inp_str1, inp_str2) =>
         {
             AudioListener.pause = true;
         };
        UPSDK.UPInterstitialDidCloseCallback += (inp_str1, inp_str2) =>
        {
            AudioListener.pause = false;
        };
        // A second close handler, separate from the one above, restores audio whether or not the
        // reward was earned.
        UPSDK.UPRewardDidCloseCallback += (inp_str1, inp_str2) =>
    {
        AudioListener.pause = false;
    };
    }

    #endregion

    void ZShowInterstitial()
    {
        PolyBaseApi.showIntersitialAd(IntersitialId);
    }
    bool zisInterstitialReady
    {
        get
        {
            return true;
        }
    }
    bool zisRewardVideoReady
    {
        get
        {
            return PolyBaseApi.isRewardReady();
        }
    }

    void zShowRewardedAd()
    {
        // Audio is paused before the show, and isRewarded is cleared so a reward from an earlier
        // video cannot carry over.
        AudioListener.pause = true;
        isRewarded = false;
        PolyBaseApi.showRewardAd(RewardId);
    }
    #endregion
    public void HideBanner()
    {
    }
}
