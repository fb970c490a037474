/*
 * Bridges Pushwoosh push events and Android local notifications for the game. Start subscribes
 * three handlers to the Pushwoosh singleton and caches the PushNotificationsAndroid component of
 * its own object in a static field, so the static scheduling methods work only after Start has run
 * on some instance. The registration token is kept in PushTag and copied to the current Parse user
 * when the saved notification status and InitializeParseUser.mee allow it. Received payloads are
 * parsed for a custom flag that grants unlimited lives. ShowLocalNotification clears pending
 * notifications, may schedule a lives-full reminder, and reschedules a weekly reminder whose id is
 * kept in PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PushNotificator : MonoBehaviour
{
	private string notificationText = "Pushwoosh is not initialized";
	static PushNotificationsAndroid pushNotificationsAndroid;

	static	public string PushTag = String.Empty;

	/// <summary>
	/// Mirrored to the PlayerPrefs key "wklyNotificationID", so the previous weekly reminder can
	/// still be cancelled after the app restarts.
	/// </summary>
	private static int wklyNotificationID; // To manage local notificatioin of weekly

	static	string localNotifText = "Lives full - Come back to Farm Paradise..!";

	static	string[] localNotifList = new string[] {"Come back to Farm paradise and play the next level!",

	"We miss you @ Farm Paradise",

	"Get ready to conquer Farm World! Play Now!",};


    //**********************
	void Start(){
		Pushwoosh.Instance.OnRegisteredForPushNotifications += onRegisteredForPushNotifications;
		Pushwoosh.Instance.OnFailedToRegisteredForPushNotifications += onFailedToRegisteredForPushNotifications;
		Pushwoosh.Instance.OnPushNotificationsReceived += onPushNotificationsReceived;
		// Static, so the last instance to run Start wins; if the component is missing, every
		// static scheduling call throws.
		pushNotificationsAndroid = GetComponent<PushNotificationsAndroid>();
	}

	// Called when Pushwoosh SDK is ready to receive push notifications
	void onRegisteredForPushNotifications(string token) {
		// token - unique device identifier needed for ad-hoc push notifications
		notificationText = "Received token: \n" + token;
		Debug.Log(notificationText);
		PushTag = token;
                // The token is written to the "pnid" field only when it is longer than two
                // characters and all three game objects are present.
                if(TargetBoard.obj && TargetBoard.obj.GetSaved_Notificationtatus() && InitializeParseUser.mee && !string.IsNullOrEmpty(PushTag) && PushTag.Length>2) {
			Parse.ParseUser.CurrentUser["pnid"] = PushTag;
		}
	}

	// Called when an error occurs while registering for push notifications
	void onFailedToRegisteredForPushNotifications(string error) {
		notificationText = "Error ocurred while registering to push notifications: \n" + error;
		Debug.Log(notificationText);
	}

	// Called when a push notification is opened or received when the application is running
    void onPushNotificationsReceived(string payload) {
		Debug.Log(payload);
		onPushMessage(payload);
	}

	/*************Taking Push notification from Pushwoosh users tab**************/
	public void onPushMessage(string  myMessage) {

        
		try {
			Debug.Log("Renlatia onPushMessageRecieved=" + myMessage);

			// Expects a JSON object with a "userdata" object holding a string "custom"; a null
			// parse, a missing key or a non-string value throws and is swallowed by the catch
			// below.
			Dictionary<string,object> dict = Facebook.MiniJSON.Json.Deserialize(myMessage) as Dictionary<string, object>;

			Dictionary<string,object>userData = dict["userdata"] as Dictionary<string, object>;
			string checkk = (string)userData ["custom"];
			Debug.Log("onPushMessageRecieved= " + checkk);
			if ((checkk == "fulllives")) {
				Debug.Log("Give Unlimited lifes");
				// The grant time is stored as a culture-formatted DateTime string under
				// StoreManager.UNLIMITED_LIVES.
				PlayerPrefs.SetString(StoreManager.UNLIMITED_LIVES,System.DateTime.Now.ToString());
				GameConfigs2015.mee.GotUnlimitedLives = true;
			}

		} catch (Exception) {
			Debug.Log("Got Exception in deserializing unlimi");
		}
	}

/*************Taking Push notification from Pushwoosh users tab*******END*******/




//*********Push notification calling

	public static void ShowLocalNotification(int seconds)
	{
		ClearLocalNotifications ();
		// With 10 seconds or less, no lives reminder is scheduled, but the weekly one below still
		// is.
		if (seconds > 10)
        {
        pushNotificationsAndroid.scheduleLocalNotification(localNotifText, seconds);
		}

		// 345600 seconds is four days (4 × 86400).
		ShowwklylNotification (345600);


	}





	public static void ClearLocalNotifications()
	{
    pushNotificationsAndroid.clearLocalNotifications();

	}


	public static void ShowwklylNotification(int seconds)
	{
		// The int overload of Random.Range excludes the upper bound, so with three messages the
		// index is 0, 1 or 2.
		int rndIndex = UnityEngine.Random.Range (0, localNotifList.Length);
		Debug.Log ("----wklyNotification rnd::" + rndIndex);
		// Cancels the earlier weekly reminder by its saved id before scheduling the new one.
		if(PlayerPrefs.HasKey("wklyNotificationID")){
			wklyNotificationID=PlayerPrefs.GetInt("wklyNotificationID");
			pushNotificationsAndroid.clearLocalNotification(wklyNotificationID);

		}

		// The id returned by the scheduler is kept both in the field and in PlayerPrefs for the
		// next cancel.
		wklyNotificationID = pushNotificationsAndroid.scheduleLocalNotification(localNotifList[rndIndex], seconds);
		PlayerPrefs.SetInt("wklyNotificationID",wklyNotificationID);


		Debug.Log ("----wkyNotification sent::" + localNotifList [rndIndex]+"::seconds::"+seconds+"::notifID::"+wklyNotificationID);
	}
}
