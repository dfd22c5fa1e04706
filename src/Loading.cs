/*
 * Loads the scene named in the static SceneName after a 0.4-second pause, may start an
 * interstitial ad while it loads, and shows load progress on a slider and a percentage text every
 * frame.
 */
using UnityEngine ;
using System.Collections ;
using UnityEngine.UI ;

public class Loading : MonoBehaviour
{ 
public static string SceneName ;
public static bool showAd;
 public Slider missionLoadingProgressBar ;
 public Text Percent ;
 
 AsyncOperation sceneLoadingOperation ;
 
 IEnumerator Start()
 {

 yield return new WaitForSeconds(0.4f);
 Screen . sleepTimeout = SleepTimeout . NeverSleep ;
 
 sceneLoadingOperation = Application . LoadLevelAsync ( SceneName ) ;
 if(!PlayerPrefs.HasKey("showAds")){
 		PlayerPrefs.SetString ( "showAds" , "true" ) ;
 }
// The ad runs only if the stored "showAds" string is "true" and the static showAd flag is set. A
// missing key is first seeded as "true".
if(PlayerPrefs.GetString("showAds") == "true")
{
	if(showAd)
	{
			gameObject.GetComponent<AndroidGoogleAdsForestTD>().StartInterstitialAd();
	}
}

 while(!sceneLoadingOperation.isDone)
 {
 
 yield return null ;
 }
 }
 void Update()
 {
 // Update runs during Start's 0.4-second wait, before the operation exists.
 if ( sceneLoadingOperation == null )
 {
 return ;
 }
 
 // Unity holds progress at 0.9 once loading has finished, so the bar, and the percentage read
 // from it, are shown full from there.
 if ( sceneLoadingOperation . progress >= 0.9f )
 {
 missionLoadingProgressBar . value = 1.0f ;
 }
 else
 {
 missionLoadingProgressBar . value = sceneLoadingOperation . progress ;
 }
 // The text is taken from the slider value. A progress of 0.456 becomes 45.6, which rounds to
 // "46%".
 Percent.text = (System.Math.Round ( missionLoadingProgressBar.value*100 )).ToString() + "%";
 }

}
