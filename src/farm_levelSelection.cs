/*
 * Runs the level-selection screen. Start seeds default PlayerPrefs values, fills the coin, gem and
 * life labels, opens a first-run help overlay, grants boosters whose level thresholds are reached
 * and places markers for Facebook friends. The stored unlocked-level count drives
 * CheckLevelsState, checkBoostersUnlock and callLvlUnlockData. The static mee reference and
 * lvlUnlockSetupEvent let other scripts reach this screen and react to refreshed unlock data.
 */
using UnityEngine;
using System.Collections.Generic;
using Parse;

public class farm_levelSelection : MonoBehaviour {

	public GameObject lvlBg;
	public TextMesh gemsTxt;
	public TextMesh CoinsTxt;
	public TextMesh lifesTxt;
	public delegate void lvlSetup ();
	public static event lvlSetup lvlUnlockSetupEvent;

	public GameObject levelsHolder;
	public Material UnlockMaterial;
	public Material LockMaterial;
	/// <summary>
	/// Unlocked-level thresholds for the four booster slots, indexed like
	/// StoreManager.dallelixBoostersUnlocked; slot 1 unlocks once 11 levels are unlocked.
	/// </summary>
	public static int[] UnlockBooster = new int[] {5, 11, 8 ,9};

	public void CheckLevelsState()
	{
		// Children are renamed 1..n, and child i gets the unlocked material when the stored count
		// is at least i, so a count of 3 lights the first three while the rest keep their current
		// material.
		for (int i = 1; i <= levelsHolder.transform.childCount; i++) {
			levelsHolder.transform.GetChild(i-1).gameObject.transform.name = i.ToString();
			if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) >= (i))
			{
				levelsHolder.transform.GetChild(i-1).gameObject.GetComponent<MeshRenderer>().material = UnlockMaterial;
			}
		}
	}
	private int helpnum;

	private void CheckCoins()
	{
		// Labels are found by scene object name; Start invokes this after 1 and 2 seconds so
		// values changed after Start still appear.
		GameObject.Find ("coins_txt").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt (StoreManager.KEY_COINS);
		GameObject.Find ("gems_txt").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt (StoreManager.TotalGems);
	}

	public GameObject CustomProfile;

	public static bool GameFx_sound = true;
	public static bool GameFx_music = true;
	public static farm_levelSelection mee;

	// Use this for initialization
	void Start () {
		gameConfigs.inFailPage = false;
		Farm_shop.PageNameis = "LevelSelction";
		GameManager.lastShowedpower = 0;
		mee = this;
		StarsStringSet();
		if (!PlayerPrefs.HasKey (StoreManager.KEY_COINS)) {
			PlayerPrefs.SetInt (StoreManager.KEY_COINS, 50);
		}
		if (!PlayerPrefs.HasKey (StoreManager.levelsUnlockedDaillyChallenge)) {
			PlayerPrefs.SetInt (StoreManager.levelsUnlockedDaillyChallenge, 1);
		}

		Invoke ("CheckCoins", 1);
		
		CoinsTxt.text = "" + StoreManager.SHOWCOINS ();
		gemsTxt.text = " " + PlayerPrefs.GetInt (StoreManager.TotalGems);
		
		lifesTxt.text = " L: " + PlayerPrefs.GetInt (StoreManager.TotalLifes);



		// First-run help opens while NewUSer_count is below 1: the page name switches to the help
		// variant, the side buttons slide to x -8 and 8, and the count becomes 1 so it opens once.
		if(PlayerPrefs.GetInt(StoreManager.NewUSer_count) < 1)
		if(Farm_shop.PageNameis == "LevelSelction")
		{
		
		
				Farm_shop.PageNameis = "help_LevelSelction";
				if(PlayerPrefs.GetInt(StoreManager.NewUSer_count) == 0)
				{
					iTween.MoveTo(Farm_shop.mee.DailyChallenge_btn,iTween.Hash("x",-8,"time",.2f));
					iTween.MoveTo(Farm_shop.mee.Inventory_btn,iTween.Hash("x",8,"time",.2f));

					
						helpnum = PlayerPrefs.GetInt(StoreManager.NewUSer_count);

						Farm_shop.mee.Help_holder.SetActive(true);
						PlayerPrefs.SetInt(StoreManager.NewUSer_count, 1);

		// Moving the OK button under the help board lets HandleCloseCurrentPopupEvent hide the
		// board by deactivating the button's parent.
		Farm_shop.mee.help_okbtn.transform.parent = Farm_shop.mee.Help_Board.transform;
				
						iTween.MoveTo(Farm_shop.mee.DailyChallenge_btn,iTween.Hash("x",-8,"time",.2f));
						iTween.MoveTo(Farm_shop.mee.Inventory_btn,iTween.Hash("x",8,"time",.2f));

		
		BackButton.Instance.Add(Farm_shop.mee.Help_holder);
		
		BackButton.CloseCurrentPopupEvent+=HandleCloseCurrentPopupEvent;
				
					
				}
		}
		// From four unlocked levels on, the help overlay is hidden and the normal page name
		// restored, even if it was opened just above.
		if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) >= 4)
		{
			Farm_shop.mee.Help_holder.SetActive(false);
			Farm_shop.PageNameis = "LevelSelction";
		}

		if(!PlayerPrefs.HasKey(StoreManager.dallelixBoostersUnlocked[0]))
		{
			PlayerPrefs.SetInt(StoreManager.dallelixBoostersUnlocked[0],0);
			PlayerPrefs.SetInt(StoreManager.dallelixBoostersUnlocked[1],0);
			PlayerPrefs.SetInt(StoreManager.dallelixBoostersUnlocked[2],0);
			PlayerPrefs.SetInt(StoreManager.dallelixBoostersUnlocked[3],0);
		}
		checkBoostersUnlock ();
		Invoke ("CheckCoins", 2);
		Invoke ("callRunActions", 1);
		ShowFriendsProfiles ();

	}
	void callRunActions(){
		if(gameConfigs.mee){
			gameConfigs.mee.showratingpop();
			gameConfigs.mee.runActions (gameConfigs.OTHER_page, MironoLevelParserXML.currentLevel); 
		}
	}
	public void HandleCloseCurrentPopupEvent()
	{
		if (BackButton.CurrentPopup != Farm_shop.mee.Help_holder)
						return;
				Farm_shop.PageNameis = "LevelSelction";
				Farm_shop.mee.help_okbtn.gameObject.transform.parent.gameObject.SetActive(false);
				if( PlayerPrefs.GetInt(StoreManager.NewUSer_count) == 0 )
				Farm_shop.mee.Help_holder.SetActive(true);
		
		BackButton.Instance.Remove();
		BackButton.CloseCurrentPopupEvent-=HandleCloseCurrentPopupEvent;
	}

	

	/// <summary>
	/// A slot unlocks when the unlocked count reaches its threshold and its flag is still below 1;
	/// setting the flag to 1 makes this happen once. With 9 levels unlocked, slots 0, 2 and 3
	/// unlock but slot 1 (threshold 11) stays locked.
	/// </summary>
	public  void checkBoostersUnlock()
	{
		if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) >= UnlockBooster[0] && PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[0]) < 1)
		{
			PlayerPrefs.SetInt (StoreManager.dallelixBoostersUnlocked [0], 1);
			TargetBoard.mee.CheckBoosters();
		}
		if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) >= UnlockBooster[2] && PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[2]) < 1)
		{
			PlayerPrefs.SetInt (StoreManager.dallelixBoostersUnlocked [2], 1);
			TargetBoard.mee.CheckBoosters();
		}
		if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) >= UnlockBooster[3] && PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[3]) < 1)
		{
			PlayerPrefs.SetInt (StoreManager.dallelixBoostersUnlocked [3], 1);
			TargetBoard.mee.CheckBoosters();
		}
		if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) >= UnlockBooster[1] && PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[1]) < 1)
		{
			PlayerPrefs.SetInt (StoreManager.dallelixBoostersUnlocked [1], 1);
			TargetBoard.mee.CheckBoosters();
		}
	}




	/// <summary>
	/// Skips the player and friends whose level equals the player's unlocked count; a marker whose
	/// "Level"+n object is missing keeps the prefab's position.
	/// </summary>
	void ShowFriendsProfiles(){
		if (!FB.IsLoggedIn)
						return;
		List<AppFriends> friends = parseScoreLoaderScript.CurrentPlayingFriends;
		if (friends == null)
						return;
		for (int i=0; i<friends.Count; i++ ) {
			if (friends[i].FBUserID == FB.UserId)
				continue;
			if (friends[i].CurrentLevel == PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr))
				continue;
			GameObject profile = Instantiate (CustomProfile) as GameObject;
			profile.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture =  FBMainMenu.Instance.GetProfilePic(friends[i].FBUserID);
			GameObject level  = GameObject.Find("Level" + friends[i].CurrentLevel);
			if(level)
			{
				profile.transform.position = level.transform.position;
			}
		}
	}
	
	/// <summary>
	/// Pads the star string with '0' to LController.totallevels characters, one per level, so "21"
	/// with 4 levels becomes "2100"; a long enough string is left alone. When logged in, the padded
	/// string is uploaded if the Parse user lacks the key, otherwise stars load from Parse.
	/// </summary>
	public static void StarsStringSet()
	{
		string s = "";
		char[] a = PlayerPrefs.GetString( StoreManager.levelstarsStr , "" ).ToCharArray();		

		if( LController.totallevels > a.Length ){
			
			for (int i = 0; i < LController.totallevels ; i++) {
				if (i < a.Length) {
					s += a [i];
				} else {
					s += '0';
				}
			}
			PlayerPrefs.SetString( StoreManager.levelstarsStr , s );

			if (InitializeParseUser.mee && FB.IsLoggedIn) {
			 
						if (!ParseUser.CurrentUser.ContainsKey (StoreManager.levelstarsStr)) {
								InitializeParseUser.mee.saveUserDataToParse (StoreManager.levelstarsStr, s);
						} else {
								InitializeParseUser.mee.SetStarsFromParse ();
						}

				}

		}
		
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Does nothing without subscribers; otherwise grants due boosters before notifying, then calls
	/// StandOnLevel with the unlocked count minus one, such as "4" for 5.
	/// </summary>
	public void callLvlUnlockData(){
		if (lvlUnlockSetupEvent != null) {
			checkBoostersUnlock ();
			lvlUnlockSetupEvent ();
			if (LController.obj) {
				LController.obj.StandOnLevel (""+(PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr)-1));
			}
		}
	}
}
