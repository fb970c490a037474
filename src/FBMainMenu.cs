using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Parse;
using UnityEngine;

/// <summary>
/// The game's Facebook layer: login through FBLoginButton.LoginEvent, the player's friends who
/// play (AppFriendIds), life requests kept as Parse "LifeRequest" objects, sharing and invites.
/// </summary>
public class FBMainMenu : MonoBehaviour {

	public delegate void LoggedIn(bool isLoggedIn);
	public static event LoggedIn LoggedInEvent;
	public delegate void Popup();
	public static event Popup PopupEvent;

	public static FBMainMenu Instance;
	public static bool IsFBPopupOpened, IsShareOnLoggedIn, OpenPopupOnLoggedIn, ShoouldShowScores, showInvitePopup;
	public static bool IsInternetON = true;
	public static int ActiveFriendsList, ActiveRequestsList;
	public static List<string> AppFriendIds = new List<string>();
	public static List<string> SelectedFriends = new List<string>();
	public int NoOfRequests;
	public Texture DefaultPicture;
	List<ParseObject> requests = new List<ParseObject>();
	Dictionary<string, Texture> pictures = new Dictionary<string, Texture>();

	void Awake () {
		Instance = this;
		IsFBPopupOpened = false;
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable () {
		FBLoginButton.LoginEvent += Login;
		SelectAllFriends.SelectFriendsEvent += SelectFriends;
	}

	void OnDisable () {
		FBLoginButton.LoginEvent -= Login;
		SelectAllFriends.SelectFriendsEvent -= SelectFriends;
	}

	/// <summary>Logs in, or out when already in (the Disconnect button).</summary>
	void Login () {
		if (FB.IsLoggedIn) {
			FB.Logout();
			AppFriendIds.Clear();
			if (LoggedInEvent != null) LoggedInEvent(false);
			return;
		}
		FB.Login("public_profile,user_friends", result => {
			if (result.Error != null || !FB.IsLoggedIn)
				return;
			GameStateManager.Username = FB.UserId;
			GameStateManager.UserTexture = GetProfilePic(FB.UserId);
			if (InitializeParseUser.mee) {
				InitializeParseUser.mee.saveUserDataToParse("FBUserID", FB.UserId);
				InitializeParseUser.mee.saveUserDataToParse("myname", FB.UserId);
				InitializeParseUser.mee.saveUserDataToParse(StoreManager.levelsUnlockedStr, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
			}
			AppFriendIds = FB.Friends.ToList();
			if (parseScoreLoaderScript.obj)
				parseScoreLoaderScript.obj.SetAppFriendsArray();
			if (LoggedInEvent != null) LoggedInEvent(true);
			if (IsShareOnLoggedIn) { IsShareOnLoggedIn = false; ShareLevelComplete(); }
			if (OpenPopupOnLoggedIn && ExitPage.Obj) { OpenPopupOnLoggedIn = false; ExitPage.Obj.ShowBGAskLives(); }
			if (showInvitePopup && ExitPage.Obj) { showInvitePopup = false; ExitPage.Obj.ShowInviteOnly(); }
			if (ShoouldShowScores && parseScoreLoaderScript.obj) { ShoouldShowScores = false; parseScoreLoaderScript.obj.getAllScoresFromParse(BalaLevelParserXML.currentLevel); }
			RefreshRequests();
		});
	}

	void SelectFriends (bool isSelect, bool isAskFriends) {
		SelectedFriends = isSelect ? AppFriendIds.ToList() : new List<string>();
	}

	/// <summary>A plain picture per user: the stand-in has no photos.</summary>
	public Texture GetProfilePic (string fbId) {
		Texture t;
		if (fbId == null) return DefaultPicture;
		if (!pictures.TryGetValue(fbId, out t))
			pictures[fbId] = t = new Texture { name = "picture of " + fbId };
		return t;
	}

	/// <summary>Counts the life requests and gifts waiting for the player.</summary>
	public void RefreshRequests () {
		if (!FB.IsLoggedIn)
			return;
		ParseObject.GetQuery("LifeRequest").WhereContainedIn("to", new[] { FB.UserId }).FindAsync().ContinueWith(t => {
			requests = t.Result.Where(r => !r.ContainsKey("done")).ToList();
			NoOfRequests = requests.Count;
		});
	}

	/// <summary>Brings the friends popup in; its ClosePopup button (or the back key) takes it out.</summary>
	public void OpenPopup () {
		IsFBPopupOpened = true;
		SelectedFriends = AppFriendIds.ToList();
		GameObject popup = ExitPage.Obj.FriendListPopup;
		iTween.Stop(popup);
		popup.transform.localPosition = Vector3.zero;
		ClosePopup.Obj.ScrollCamera.SetActive(true);
		if (BackButton.CurrentPopup != popup) {
			BackButton.Instance.Add(popup);
			BackButton.CloseCurrentPopupEvent += ClosePopup.Obj.HidePopup;
		}
		if (PopupEvent != null) PopupEvent();
	}

	/// <summary>The messages page: gifts to accept (list 1) and requests to answer (list 0).</summary>
	public void ShowRequests () {
		ActiveRequestsList = requests.Any(r => r.Get<string>("type") == "gift") ? 1 : 0;
		if (ExitPage.Obj) ExitPage.Obj.ShowBGAskLives();
		Invoke("ShowRequestsButton", 0);
	}

	/// <summary>After the popup's first frame, when its send button has started.</summary>
	void ShowRequestsButton () {
		LivesHandler.SetTexture();
	}

	/// <summary>Sends a life to each selected friend, or accepts the lives waiting.</summary>
	public void SendOrAcceptLives () {
		if (ActiveRequestsList == 1) {
			List<ParseObject> gifts = requests.Where(r => r.Get<string>("type") == "gift").ToList();
			foreach (ParseObject g in gifts) { g["done"] = true; g.SaveAsync(); requests.Remove(g); }
			CountTimer.Instance.AddLives(gifts.Count);
			NoOfRequests = requests.Count;
			gameConfigs.mee.jarToast(gifts.Count + " lives accepted");
			return;
		}
		string type = ActiveFriendsList == 0 ? "ask" : "gift";
		foreach (string friend in SelectedFriends) {
			ParseObject r = new ParseObject("LifeRequest");
			r["from"] = FB.UserId;
			r["to"] = friend;
			r["type"] = type;
			r.SaveAsync();
		}
		if (type == "gift") {
			Farm_shop.SendLives_task += SelectedFriends.Count;
			PlayerPrefs.SetInt(StoreManager.LifesTask, Farm_shop.SendLives_task);
		}
		gameConfigs.mee.jarToast((type == "ask" ? "Asked " : "Sent lives to ") + SelectedFriends.Count + " friends");
	}

	public void InviteFriendsOnExitPage () { Debug.Log("[facebook] invite friends"); }
	public void InviteShare () { Debug.Log("[facebook] invite share"); }
	public void ShareLevelComplete () { Debug.Log("[facebook] share: level " + BalaLevelParserXML.currentLevel + " complete"); }
	public void ShareOnBeat () { Debug.Log("[facebook] share: beat " + SliderControlHorizontal.beatedPersonName); }
	public static void LikeONFB () { Application.OpenURL("fb://page"); }

	/// <summary>Puts a popup back to its scale after its entrance tweens.</summary>
	public IEnumerator SetToOriginalScale (float wait, GameObject target, Vector3 scale) {
		yield return new WaitForSeconds(wait);
		if (target) {
			iTween.Stop(target);
			target.transform.localScale = scale;
		}
	}
}
