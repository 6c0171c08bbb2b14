// Stand-in for the Polymer (UPSDK) ad plug-in, written for this project: ads are "shown" at once and never cost or pay anything.
namespace Polymer
{
    public static class PolyBaseApi
    {
        // Whether a rewarded video is ready; tests may switch it off.
        public static bool rewardReady = true;

        // When set, the next rewarded videos fail to play and give no reward.
        public static bool abandonReward;

        public static void initPolyAdSDK(int mode)
        {
        }

        public static bool isRewardReady()
        {
            return rewardReady;
        }

        // Plays the video at once: Given then Close when it plays; only Abandon when it fails to play.
        public static void showRewardAd(string id)
        {
            if (!rewardReady)
                return;
            if (abandonReward)
            {
                UPSDK.UPRewardDidAbandonCallback?.Invoke(id, "");
                return;
            }
            UPSDK.UPRewardDidGivenCallback?.Invoke(id, "");
            UPSDK.UPRewardDidCloseCallback?.Invoke(id, "");
        }

        public static void showIntersitialAd(string id)
        {
            UPSDK.UPInterstitialDidShowCallback?.Invoke(id, "");
            UPSDK.UPInterstitialDidCloseCallback?.Invoke(id, "");
        }

        // Back to a fresh SDK: no callbacks, a video ready, videos watched to the end.
        public static void Reset()
        {
            UPSDK.UPRewardDidGivenCallback = null;
            UPSDK.UPRewardDidAbandonCallback = null;
            UPSDK.UPRewardDidCloseCallback = null;
            UPSDK.UPInterstitialDidShowCallback = null;
            UPSDK.UPInterstitialDidCloseCallback = null;
            rewardReady = true;
            abandonReward = false;
        }
    }
}
