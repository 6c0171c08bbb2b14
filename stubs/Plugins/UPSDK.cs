// Stand-in for the Polymer (UPSDK) ad plug-in, written for this project: the ad callbacks, each given (ad id, message).
namespace Polymer
{
    public static class UPSDK
    {
        public static System.Action<string, string> UPRewardDidGivenCallback;
        public static System.Action<string, string> UPRewardDidAbandonCallback;
        public static System.Action<string, string> UPRewardDidCloseCallback;
        public static System.Action<string, string> UPInterstitialDidShowCallback;
        public static System.Action<string, string> UPInterstitialDidCloseCallback;
    }
}
