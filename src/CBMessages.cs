/*
 * Caches a Chartboost interstitial for the default location on Start so that showInterstitial can
 * display it later.
 */
using UnityEngine;
using ChartboostSDK;
using ChartboostSDK.MiniJSON;

public class CBMessages : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Chartboost.cacheInterstitial(CBLocation.Default);
		print("devtag chartboost cacheInterstitials");
		// Shows a toast reminder when the Android app id still equals this exact string.
		if(CBSettings.getAndroidAppId() == "YOUR_CHARTBOOST_APP_ID")
		{
			gameConfigs.mee.jarToast("Check: You forgot to change ChartBoost ID's and Setup SDK");
		}
	}
	
	public void showInterstitial()
	{
		// Show an interstitial
		Chartboost.showInterstitial(CBLocation.Default);
		print("devtag chartboost showInterstitial");
	}
}
