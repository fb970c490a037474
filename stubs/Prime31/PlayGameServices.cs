// Stand-in for Prime31's Google Play Games plugin (a sign-in service: plain stand-in). Sign-in
// succeeds as the local user and raises its events; unlocked achievements and submitted scores
// are kept and logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action userSignedOutEvent;
		internal static void SignedIn(string id) { authenticationSucceededEvent?.Invoke(id); }
		internal static void SignedOut() { userSignedOutEvent?.Invoke(); }
	}

	public static class PlayGameServices
	{
		static bool signedIn;
		public static readonly HashSet<string> Achievements = new HashSet<string>();
		public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

		/// <summary>
		/// All four arguments are ignored.
		/// </summary>
		public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) { Debug.Log("[play games] init"); }
		public static void authenticate()
		{
			signedIn = true;
			Debug.Log("[play games] signed in as " + FB.LocalUser);
			GPGManager.SignedIn(FB.LocalUser);
		}
		public static bool isSignedIn() { return signedIn; }
		public static void signOut()
		{
			signedIn = false;
			Debug.Log("[play games] signed out");
			GPGManager.SignedOut();
		}
		public static void submitScore(string leaderboardId, long score, string tag)
		{
			// Each call overwrites the kept score, even with a worse one, and the tag is ignored;
			// a Play Games leaderboard keeps each player's best score.
			Scores[leaderboardId] = score;
			Debug.Log("[play games] score " + score + " on " + leaderboardId);
		}
		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			if (Achievements.Add(achievementId)) Debug.Log("[play games] achievement " + achievementId);
		}
		public static void showAchievements() { Debug.Log("[play games] shows " + Achievements.Count + " achievements"); }
		public static void showLeaderboard(string leaderboardId) { Debug.Log("[play games] shows leaderboard " + leaderboardId); }
	}
}
