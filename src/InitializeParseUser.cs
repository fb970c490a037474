using System.Collections.Generic;
using Parse;
using UnityEngine;

/// <summary>
/// Signs this device up as a Parse user on first run (Facebook login may later put the player's
/// own user in its place), then saves the player's progress and analytics to it.
/// </summary>
public class InitializeParseUser : MonoBehaviour {

	public static InitializeParseUser mee;

	void Awake () {
		mee = this;
		DontDestroyOnLoad(gameObject);
		if (ParseUser.CurrentUser == null) {
			ParseUser user = new ParseUser { Username = System.Guid.NewGuid().ToString("N"), Password = System.Guid.NewGuid().ToString("N") };
			user.SignUpAsync().ContinueWith(t => Debug.Log(t.IsFaulted ? "Parse sign-up failed: " + t.Exception.InnerException.Message : "Parse user " + user.Username));
		}
	}

	public void saveUserDataToParse (string key, object value) {
		ParseUser user = ParseUser.CurrentUser;
		if (user == null)
			return;
		user[key] = value;
		user.SaveAsync();
	}

	/// <summary>Takes the stars saved on Parse, then lets the map redraw its tiles.</summary>
	public void SetStarsFromParse () {
		ParseUser user = ParseUser.CurrentUser;
		if (user == null || !user.ContainsKey(StoreManager.levelstarsStr))
			return;
		PlayerPrefs.SetString(StoreManager.levelstarsStr, user.Get<string>(StoreManager.levelstarsStr));
		if (user.ContainsKey(StoreManager.levelsUnlockedStr) && user.Get<int>(StoreManager.levelsUnlockedStr) > PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr))
			PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, user.Get<int>(StoreManager.levelsUnlockedStr));
		if (farm_levelSelection.mee)
			farm_levelSelection.mee.callLvlUnlockData();
	}

	/// <summary>Saves the push token, so friends' pushes can reach this device.</summary>
	public void saveGeoLocation () {
		if (!string.IsNullOrEmpty(PushNotificator.PushTag))
			saveUserDataToParse("pnid", PushNotificator.PushTag);
	}

	public static void storeAnlyticsData (string eventType) {
		ParseAnalytics.TrackEventAsync("balutm", new Dictionary<string, string> {
			{ "level", BalaLevelParserXML.currentLevel.ToString() },
			{ "etype", eventType }
		});
	}
}
