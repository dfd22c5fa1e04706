// Stand-in for the Android native plug-in: its singleton pattern, the AdMob ad controller (logs each
// request and shows no ad), native popups (printed) and the store rating page (printed, not opened).
using UnityEngine;

namespace SA.Common.Pattern
{
    // One object per type, made on first use and kept across scene loads.
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }
    }
}

public class AndroidAdMobController : SA.Common.Pattern.Singleton<AndroidAdMobController>
{
    public void LoadRewardedVideo()
    {
        Debug.Log("Ads: load rewarded video requested (no ad service here)");
    }

    public void ShowRewardedVideo()
    {
        Debug.Log("Ads: show rewarded video requested (no ad service here, no ad shown)");
    }

    public void StartInterstitialAd()
    {
        Debug.Log("Ads: interstitial requested (no ad service here, no ad shown)");
    }
}

public enum AndroidDialogTheme
{
    ThemeDeviceDefaultDark
}

public static class AN_PoupsProxy
{
    public static void showMessage(string title, string message, AndroidDialogTheme theme = AndroidDialogTheme.ThemeDeviceDefaultDark)
    {
        Debug.Log("Popup [" + title + "] " + message);
    }
}

public static class AndroidNativeUtility
{
    public static void OpenAppRatingPage(string url)
    {
        Debug.Log("Rating page: " + url);
    }
}
