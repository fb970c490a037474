using Parse;
using UnityEngine;

/// <summary>
/// Sign-in follow-ups, the free game offer (its image and store link come from the settings
/// FARM_FREEGAME_IMAGE and FARM_FREEGAME_LINK), the more-games list (FARM_MOREGAMES, image
/// addresses separated by commas) and the Parse counters of purchases, level completes, fails,
/// quits, level loads and game closes.
/// </summary>
public class GameConfigs2015 : MonoBehaviour {

	public static GameConfigs2015 mee;
	public bool GotUnlimitedLives;
	public static bool ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn;
	public static string DownLoadFreegameImg = string.Empty, DownLoadFreegameData = string.Empty;
	public static string[] allMoregamesImgData = new string[0];
	public static ParseObject myPurchases, myLCs, myLFs, myQuits, myLL, myGameClose;
	public static int FreeGameReward = 500;

	void Awake () {
		mee = this;
		DontDestroyOnLoad(gameObject);
		DownLoadFreegameImg = System.Environment.GetEnvironmentVariable("FARM_FREEGAME_IMAGE") ?? string.Empty;
		DownLoadFreegameData = System.Environment.GetEnvironmentVariable("FARM_FREEGAME_LINK") ?? string.Empty;
		allMoregamesImgData = (System.Environment.GetEnvironmentVariable("FARM_MOREGAMES") ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
		myPurchases = new ParseObject("Purchases");
		myLCs = new ParseObject("LevelCompletes");
		myLFs = new ParseObject("LevelFails");
		myQuits = new ParseObject("Quits");
		myLL = new ParseObject("LevelLoads");
		myGameClose = new ParseObject("GameCloses");
	}

	/// <summary>Opens the free game in the store; its reward can then be claimed.</summary>
	public static void downLoadNewGame () {
		Application.OpenURL(DownLoadFreegameData);
		PlayerPrefs.SetInt("FreeGameDownloaded", 1);
	}

	public static void cliamNow () {
		if (PlayerPrefs.GetInt("FreeGameDownloaded") != 1)
			gameConfigs.mee.jarToast("Download the game first");
		else if (PlayerPrefs.GetInt("FreeGameClaimed") == 1)
			gameConfigs.mee.jarToast("Reward already claimed");
		else {
			PlayerPrefs.SetInt("FreeGameClaimed", 1);
			StoreManager.AddCoins(FreeGameReward);
		}
	}
}
