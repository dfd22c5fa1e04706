using UnityEngine;
using SA.Common.Pattern;

public class AndroidGoogleAdsForestTD : MonoBehaviour
{
	// Loading calls this on its own object when an ad is due; the ad controller shows it.
	public void StartInterstitialAd()
	{
		Singleton<AndroidAdMobController>.Instance.StartInterstitialAd();
	}
}
