/*
 * Loads Facebook friends' level and score data from Parse and hands it to a horizontal slider.
 * Parse queries finish in task continuations that only store results and set volatile flags
 * (gotAppFriendsData, callSlider); Update polls those flags, then builds the friend list or
 * invokes createSlider a second later. SetAppFriendsArray must run first: it fills the static ID
 * array that GetPlayersIDWithLevel and getAllScoresFromParse need, and neither sends a query while
 * that array is null or empty. Awake stores the instance in the static obj so other scripts can
 * reach it.
 */
using UnityEngine;
using System.Collections;
using Parse;
using System.Collections.Generic;

public class parseScoreLoaderScript : MonoBehaviour {

	// Use this for initialization
	private int noOfItems;
	/// <summary>
	/// Set by the score query continuation and cleared by Update once the slider is scheduled;
	/// volatile so a write from the continuation is seen by Update.
	/// </summary>
	public volatile bool callSlider;
	IEnumerable<ParseUser> results;
	public GameObject LoadProgress;
	int LevelNo;

	public static parseScoreLoaderScript obj;
	void Awake()
	{
		obj = this;
	}
	void Start () {
	
	}
	/// <summary>
	/// Set together with callSlider by the score continuation; Update needs both flags true before
	/// building the slider.
	/// </summary>
	public bool visibleList;
	// Update is called once per frame
	void Update () {
		if (callSlider && visibleList)
		{
			Debug.Log ("--------------- creating slider objects------------");
			callSlider = false;
			// createSlider runs one second later on the main thread, and the loading indicator is
			// hidden at once.
			Invoke("createSlider" ,1);
			LoadProgress.SetActive(false);
		}

		// Friend-level results arrive on the task continuation; handling them here keeps
		// addingAppPlayers on the main thread, and clearing the flag first means each result set
		// is processed once.
		if (gotAppFriendsData) {
			gotAppFriendsData = false;
			addingAppPlayers(resultData);		
		}

	}

	static string[] AppFriendsIDAry=null;
	/// <summary>
	/// The list starts with the player's own Facebook ID, followed by each ID in
	/// FBMainMenu.AppFriendIds, so the array is never empty and the level query starts straight
	/// away.
	/// </summary>
	public void SetAppFriendsArray()
	{
	
		List<string> appIDList = new List<string>();

		appIDList.Add (FB.UserId);

		foreach (string AllId in FBMainMenu.AppFriendIds) {
			appIDList.Add(AllId);
		}

		AppFriendsIDAry = appIDList.ToArray();
		Debug.Log ("found ParseFB frnds Count="+AppFriendsIDAry.Length);
		GetPlayersIDWithLevel ();

	}

	static public int PlayerCurrentLevel;
	static List<AppFriends> currentPlayingFriends;
	/// <summary>
	/// Returns null until the first friend-level query has finished and Update has built the list;
	/// reading it while null starts another query, so callers must handle null and read again
	/// later.
	/// </summary>
	public static List<AppFriends> CurrentPlayingFriends
	{
		get
		{
			if(currentPlayingFriends==null)
			{
				GetPlayersIDWithLevel();
				Debug.Log("No Friends are playing this game");
			}

			return currentPlayingFriends;
		}
	}
	static IEnumerable<ParseUser> resultData;
	/// <summary>
	/// Fetches users whose FBUserID is in the ID array and who have the unlocked-levels field; the
	/// result goes into resultData for Update to pick up.
	/// </summary>
	public static void GetPlayersIDWithLevel()
	{	
		Debug.Log("--- Getting Current Level FB Frnds Pos--- ");
		if (AppFriendsIDAry != null && AppFriendsIDAry.Length > 0) {

				var query = ParseUser.Query.WhereContainedIn("FBUserID", AppFriendsIDAry).WhereExists (StoreManager.levelsUnlockedStr);
				query.FindAsync ().ContinueWith ((t) =>
				                                 {
					Debug.Log("Adding app friends here");
						if (t.IsFaulted) {
							Debug.Log("friends' levels not loaded: " + t.Exception.InnerException.Message);
							// A failed query still raises the flag with an empty result, so the
							// list is rebuilt holding only the player.
							resultData= new List<ParseUser>();
						} else
							resultData= t.Result;
						gotAppFriendsData=true;
				});
		
		}
	}

	static volatile bool gotAppFriendsData=false;
	/// <summary>
	/// Builds the list from each friend's unlocked level, skipping any friend on the same level as
	/// PlayerCurrentLevel and the player's own row, then appends the player from local values.
	/// Example: PlayerCurrentLevel 5 with friends at 5 and 7 gives the friend at 7, then the
	/// player.
	/// </summary>
	static void addingAppPlayers(IEnumerable<ParseUser> friends)
	{
		currentPlayingFriends=new List<AppFriends>();
		foreach (ParseUser user in friends)
		{
			int current=user.Get<int>(StoreManager.levelsUnlockedStr);
			string fbid=user.Get<string>("FBUserID");
			
			if(!(PlayerCurrentLevel==current || fbid==FB.UserId))
			{
				AppFriends friend=new AppFriends();
				
				friend.CurrentLevel=current;
				friend.FBUserID=fbid;
				
				currentPlayingFriends.Add(friend);
			}
		}
		
		//adding player to the list
		AppFriends playerfriend=new AppFriends();
		
		playerfriend.CurrentLevel=PlayerCurrentLevel;
		playerfriend.FBUserID=FB.UserId;
		
		currentPlayingFriends.Add(playerfriend);
	}

	/// <summary>
	/// Scheduled one second after a score query starts and cancelled by createSlider if it is still
	/// pending; the loaded scene name picks which object's loading text is shown.
	/// </summary>
	public void showLoadFrnds()
	{
		print ("---- parse score loader showLoadFrnds----::" + Application.loadedLevelName);
		if (Application.loadedLevelName == "farm_levelselection") {
				
				TargetBoard.obj.loadingFrndsTxt.SetActive (true);
				
		} else if (Application.loadedLevelName == "InGame") {
			
				PopUpNavigator.obj.loadingFrndsTxt.SetActive (true);
				
		}

	}

	public void getAllScoresFromParse (int missionNo)
	{
		Debug.Log ("----- getAllScoresFromParse----missionNo:"+missionNo+"AppFriends="+AppFriendsIDAry);

		// Challenge mode adds 999 so it reads a different score field: mission 3 reads level1002.
		if(LcontrollerNew.isChallengemode)
		{
			missionNo+=999;
		}
		
		// Old slider entries are cleared before any early return, so a logged-out call still
		// leaves the slider empty.
		SliderControlHorizontal.mee.destroyObjects ();

		if (!FB.IsLoggedIn) {
						return;
				}
		
		SliderControlHorizontal.IsForcedHide = false;
		LevelNo = missionNo;
		
		// Only users that have a value in this mission's level field are returned.
		var query = ParseUser.Query.WhereExists ("level" + missionNo);

		if (FB.IsLoggedIn) {
			Debug.Log ("Yes logged in To FB");

			if (AppFriendsIDAry != null && AppFriendsIDAry.Length > 0) {
					print ("-----ParseScoreLoader queryCall to get usersLIst");

					Invoke ("showLoadFrnds", 1);
					
					// Friends are sorted by that level field, highest first.
					query = query.WhereContainedIn ("FBUserID", AppFriendsIDAry).OrderByDescending ("level" + missionNo);
			}
			else
			{
				return;
			}
		} else {
			Debug.Log ("Not logged in To FB");
			query = query.OrderByDescending ("level" + missionNo).Limit (10);
		}

		// The continuation only stores and counts the results; the slider is built later from
		// Update through the flags.
		query.FindAsync ().ContinueWith ((t) => {
			
			if (t.IsFaulted) {
				Debug.Log ("friends' scores not loaded: " + t.Exception.InnerException.Message);
				results = new List<ParseUser> ();
			} else
				results = t.Result;
			// The count is reset before counting so each query sets the button total afresh; a
			// failed query gives zero.
			noOfItems = 0;

			Debug.Log ("got some result="+results);

			foreach (ParseUser player in results) {		
				if (!player.ContainsKey ("myname")) {
						Debug.Log ("result doesNot contain my name");
				}

				noOfItems++;
				Debug.Log ("no of items : " + noOfItems);
			}

			visibleList = true;
		
			callSlider = true;

			Debug.Log ("Create slider and visible list : " + callSlider+" : "+visibleList);
		});
	}
	/// <summary>
	/// Called through Invoke from Update; copies the count, level number and user list into the
	/// LevelSlider component before asking it to create its entries.
	/// </summary>
	public void createSlider()
	{
		Debug.Log ("creating sliderController:::" + noOfItems);
		CancelInvoke ("showLoadFrnds");
		SliderControlHorizontal.mee.hideFrndsLoadingTxt ();

		SliderControlHorizontal sliderController = GameObject.Find ("LevelSlider").GetComponent<SliderControlHorizontal> ();


		sliderController.totalButtons = noOfItems;

		sliderController.levelNumber = LevelNo;

		sliderController.usersList = results;

		sliderController.createStoredLevels ();
	}

}


/// <summary>
/// Level, Facebook ID and profile picture for one friend shown on the slider.
/// </summary>
public class AppFriends
{
	//Added for Parse get FBData
	public int CurrentLevel;
	public string FBUserID;
	public Texture FBProfilePic;
}
