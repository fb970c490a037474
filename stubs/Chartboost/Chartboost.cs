// Stand-in for the Chartboost ads SDK (an ad service: plain stand-in): it logs what it would
// show. The app id comes from the setting FARM_CHARTBOOST_APP_ID.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation("Default");
		public override string ToString() { return name; }
	}

	public static class CBSettings
	{
		public static string getAndroidAppId() { return Environment.GetEnvironmentVariable("FARM_CHARTBOOST_APP_ID") ?? string.Empty; }
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { Debug.Log("[ads] Chartboost caches an interstitial at " + location); }
		public static void showInterstitial(CBLocation location) { Debug.Log("[ads] Chartboost shows an interstitial at " + location); }
	}
}

namespace ChartboostSDK.MiniJSON { }
