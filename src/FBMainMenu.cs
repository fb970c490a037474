using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Parse;
using UnityEngine;

/// <summary>
/// The game's Facebook layer: login through FBLoginButton.LoginEvent, the player's friends who
/// play (AppFriendIds), life requests kept as Parse "LifeRequest" objects, sharing and invites.
/// The Parse user linked to the Facebook id, saved from any phone, is the player's Parse user.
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
	/// <summary>The messages page's SEND answers the friends who asked for lives.</summary>
	public static bool AnswerAsks;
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
			ParseFacebookUtils.LogInAsync(FB.UserId, FB.AccessToken, System.DateTime.Now.AddDays(1)).ContinueWith(t => LoggedInToParse());
		});
	}

	/// <summary>The player's Parse user is in: its saved progress comes back, then this phone's is saved.</summary>
	void LoggedInToParse () {
		if (InitializeParseUser.mee) {
			InitializeParseUser.mee.SetStarsFromParse();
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
			if (t.IsFaulted) { Debug.Log("life requests not loaded: " + t.Exception.InnerException.Message); return; }
			requests = t.Result.Where(r => !r.ContainsKey("done")).ToList();
			NoOfRequests = requests.Count;
		});
	}

	/// <summary>Brings the friends popup in; its ClosePopup button (or the back key) takes it out.</summary>
	public void OpenPopup () {
		IsFBPopupOpened = true;
		ActiveRequestsList = 0;
		AnswerAsks = false;
		Invoke("ShowRequestsButton", 0);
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

	/// <summary>The messages page: gifts to accept (list 1), else the asks to answer.</summary>
	public void ShowRequests () {
		if (ExitPage.Obj) ExitPage.Obj.ShowBGAskLives();
		ActiveRequestsList = Waiting("gift").Any() ? 1 : 0;
		AnswerAsks = Waiting("ask").Any();
	}

	List<ParseObject> Waiting (string type) {
		return requests.Where(r => r.Get<string>("type") == type).ToList();
	}

	/// <summary>Marks the waiting requests of a type done and counts them off.</summary>
	List<ParseObject> Take (string type) {
		List<ParseObject> taken = Waiting(type);
		foreach (ParseObject r in taken) { r["done"] = true; r.SaveAsync(); requests.Remove(r); }
		NoOfRequests = requests.Count;
		FBMessageButton counter = FindObjectOfType<FBMessageButton>();
		if (counter) counter.GotMessages();
		return taken;
	}

	/// <summary>After the popup's first frame, when its send button has started.</summary>
	void ShowRequestsButton () {
		if (ExitPage.Obj.Send.activeInHierarchy)
			LivesHandler.SetTexture();
	}

	/// <summary>
	/// Accepts the lives waiting (then the asks can be answered), answers the asks with a life
	/// each, or sends the selected friends an ask or a life by the tab.
	/// </summary>
	public void SendOrAcceptLives () {
		if (ActiveRequestsList == 1) {
			int gifts = Take("gift").Count;
			CountTimer.Instance.AddLives(gifts);
			ActiveRequestsList = 0;
			LivesHandler.SetTexture();
			gameConfigs.mee.jarToast(gifts + " lives accepted");
			return;
		}
		List<string> friends = AnswerAsks ? Take("ask").Select(r => r.Get<string>("from")).ToList() : SelectedFriends;
		string type = AnswerAsks || ActiveFriendsList != 0 ? "gift" : "ask";
		AnswerAsks = false;
		foreach (string friend in friends) {
			ParseObject r = new ParseObject("LifeRequest");
			r["from"] = FB.UserId;
			r["to"] = friend;
			r["type"] = type;
			r.SaveAsync();
		}
		if (type == "gift") {
			Farm_shop.SendLives_task += friends.Count;
			PlayerPrefs.SetInt(StoreManager.LifesTask, Farm_shop.SendLives_task);
		}
		gameConfigs.mee.jarToast((type == "ask" ? "Asked " : "Sent lives to ") + friends.Count + " friends");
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
