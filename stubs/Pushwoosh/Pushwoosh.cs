// Stand-in for Pushwoosh and its Android local notifications (device push: plain stand-in). The
// device registers at once with a local token; Deliver hands a payload in as a push would; local
// notifications are kept with their ids.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Pushwoosh
{
	public static readonly Pushwoosh Instance = new Pushwoosh();
	Action<string> received;

	public event Action<string> OnRegisteredForPushNotifications
	{
		add { value("device-" + FB.LocalUser); }
		remove { }
	}
	public event Action<string> OnFailedToRegisteredForPushNotifications { add { } remove { } }
	public event Action<string> OnPushNotificationsReceived { add { received += value; } remove { received -= value; } }

	/// <summary>A push notification arrives with this payload.</summary>
	public void Deliver(string payload)
	{
		if (received != null) received(payload); else Debug.Log("[push] nobody listens for " + payload);
	}
}

public class PushNotificationsAndroid : MonoBehaviour
{
	public static readonly Dictionary<int, string> Scheduled = new Dictionary<int, string>();
	static int nextId = 1;

	public int scheduleLocalNotification(string text, int seconds)
	{
		int id = nextId++;
		Scheduled[id] = text;
		Debug.Log("[push] local notification " + id + " in " + seconds + " s: " + text);
		return id;
	}
	public void clearLocalNotification(int id) { Scheduled.Remove(id); }
	public void clearLocalNotifications() { Scheduled.Clear(); }
}
