/*
 * Holds Play Games leaderboard and achievement IDs with the thresholds that unlock them, and loads
 * a saved per-object collection array. On mobile builds Start initialises Play Game Services and
 * sets isSignG once authentication succeeds. Start then either loads objCollectedCount through
 * PlayerPrefsX or, when nothing is stored, saves the zeroed default array. The static check
 * methods read counters from PlayerPrefs under StoreManager keys and unlock the achievement whose
 * index matches each reached threshold; off mobile they do nothing.
 */
using UnityEngine;
using Prime31;
public class GSConfig : MonoBehaviour
{
	private static GSConfig obj;
/// <summary>
/// Leaderboard ID that SubmitScore posts to.
/// </summary>
public static string LB_1 = "CgkIhbHIx5AWEAIQBg";
	/// <summary>
	/// Indexed by position: 0 to 9 pair with the level checks, 10 to 14 with the power-up counters,
	/// 15 to 19 with the booster counters and 20 to 29 with the fixed-threshold counters in
	/// checkAchievments_powerups.
	/// </summary>
	public static string[] Achievements = new string[]{"CgkIhbHIx5AWEAIQAQ", "CgkIhbHIx5AWEAIQAg", "CgkIhbHIx5AWEAIQAw", "CgkIhbHIx5AWEAIQBA"
		, "CgkIhbHIx5AWEAIQBQ", "CgkIhbHIx5AWEAIQBw", "CgkIhbHIx5AWEAIQCA", "CgkIhbHIx5AWEAIQCQ", "CgkIhbHIx5AWEAIQCg", "CgkIhbHIx5AWEAIQCw"
		, "CgkIhbHIx5AWEAIQDA", "CgkIhbHIx5AWEAIQDQ", "CgkIhbHIx5AWEAIQDg", "CgkIhbHIx5AWEAIQDw", "CgkIhbHIx5AWEAIQEA", "CgkIhbHIx5AWEAIQEQ"
		, "CgkIhbHIx5AWEAIQEg", "CgkIhbHIx5AWEAIQEw", "CgkIhbHIx5AWEAIQFA", "CgkIhbHIx5AWEAIQFQ", "CgkIhbHIx5AWEAIQFg", "CgkIhbHIx5AWEAIQFw"
		, "CgkIhbHIx5AWEAIQGA", "CgkIhbHIx5AWEAIQGQ", "CgkIhbHIx5AWEAIQGg", "CgkIhbHIx5AWEAIQGw", "CgkIhbHIx5AWEAIQHA", "CgkIhbHIx5AWEAIQHQ"
		, "CgkIhbHIx5AWEAIQHg", "CgkIhbHIx5AWEAIQHw"};
		
		public static bool isSignG=false;
		/// <summary>
		/// Eighteen zeroed slots by default; Start replaces it with the stored array when one
		/// exists, so its length then follows what was saved.
		/// </summary>
		public static int[] objCollectList=new int[18];
		/// <summary>
		/// Unlocked-level thresholds for Achievements 1 to 9; Achievements 0 is checked against a
		/// single unlocked level instead.
		/// </summary>
		public static  int[] UnlockAchievementLevel=new int[]{5,10,20,40,50,75,90,101,125,150};
		/// <summary>
		/// Thresholds, in order, for the StripedRows, StripedColumn, LTpower, MegabombPower and
		/// FivePower counters, unlocking Achievements 10 to 14.
		/// </summary>
		public static int[] UnlockAchievementPowerups=new int[]{50,75,50,5,75};
		/// <summary>
		/// Thresholds for the HammerUsed, FreeswapUsed, ZipZapUsed, RowUsed and ColorbombUsed
		/// counters, unlocking Achievements 15 to 19.
		/// </summary>
		public static int[] UnlockAchievementUseBoosters=new int[]{1,3,4,1,4};
		public static GSConfig mee;
		void Awake()
	{
	obj=this;
	}
	void Start ()
	{
	// mee is set in Start rather than Awake, so code that reads it during another object's Awake
	// sees null.
	mee=this;
			if(gameConfigs.ForMobile)
			{
		PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID",true,true,true);
		// isSignG only ever becomes true through this handler; nothing here sets it back to false.
		GPGManager.authenticationSucceededEvent+=authenticationSucceededEvent;
		
		}
		// A stored array of length zero is treated as no data, so the default is written once and
		// loaded on later runs.
		if(PlayerPrefsX.GetIntArray("objCollectedCount").Length>0)
		{
		Debug.Log("--GSConfig already have data");
		objCollectList=PlayerPrefsX.GetIntArray("objCollectedCount");
		}
		else
		{
		Debug.Log("--GSConfig don't have data");
		PlayerPrefsX.SetIntArray("objCollectedCount",objCollectList);
		}
		

	}
	void Update ()
	{

	}
	
	void OnDisable()
	{
	}

		void authenticationSucceededEvent(string param)
	{
	isSignG=true;
	}
	
	/// <summary>
	/// Posts to LB_1 with an empty tag; unlike the achievement checks, this does not test
	/// ForMobile.
	/// </summary>
	public void SubmitScore(long score)
	{PlayGameServices.submitScore(LB_1, score, string.Empty);
	}

	/// <summary>
	/// Each tier is tested on its own, so with 60 levels unlocked every call sends unlock requests
	/// for Achievements 0 through 4, including ones already unlocked.
	/// </summary>
	public static void checkAchievments(){
    if(gameConfigs.ForMobile){
    if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=1){PlayGameServices.unlockAchievement(Achievements[0], true);}
    if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=UnlockAchievementLevel[1]){PlayGameServices.unlockAchievement(Achievements[1], true);}
    if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=UnlockAchievementLevel[2]){PlayGameServices.unlockAchievement(Achievements[2], true);}
    if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=UnlockAchievementLevel[3]){PlayGameServices.unlockAchievement(Achievements[3], true);}
    if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=UnlockAchievementLevel[4]){PlayGameServices.unlockAchievement(Achievements[4], true);}
	if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=UnlockAchievementLevel[5]){PlayGameServices.unlockAchievement(Achievements[5], true);}
	if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=UnlockAchievementLevel[6]){PlayGameServices.unlockAchievement(Achievements[6], true);}
	if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=UnlockAchievementLevel[7]){PlayGameServices.unlockAchievement(Achievements[7], true);}
	if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=UnlockAchievementLevel[8]){PlayGameServices.unlockAchievement(Achievements[8], true);}
	if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)>=UnlockAchievementLevel[9]){PlayGameServices.unlockAchievement(Achievements[9], true);}
	}
	}

		/// <summary>
		/// Every check runs on each call; a counter missing from PlayerPrefs reads as 0 and so
		/// reaches no threshold.
		/// </summary>
		public static void checkAchievments_powerups(){
        if(gameConfigs.ForMobile){
       if(PlayerPrefs.GetInt(StoreManager.StripedRows)>=UnlockAchievementPowerups[0]){PlayGameServices.unlockAchievement(Achievements[10], true);}
       if(PlayerPrefs.GetInt(StoreManager.StripedColumn)>=UnlockAchievementPowerups[1]){PlayGameServices.unlockAchievement(Achievements[11], true);}
        if(PlayerPrefs.GetInt(StoreManager.LTpower)>=UnlockAchievementPowerups[2]){PlayGameServices.unlockAchievement(Achievements[12], true);}
        if(PlayerPrefs.GetInt(StoreManager.MegabombPower)>=UnlockAchievementPowerups[3]){PlayGameServices.unlockAchievement(Achievements[13], true);}
        if(PlayerPrefs.GetInt(StoreManager.FivePower)>=UnlockAchievementPowerups[4]){PlayGameServices.unlockAchievement(Achievements[14], true);}
		if(PlayerPrefs.GetInt(StoreManager.HammerUsed)>=UnlockAchievementUseBoosters[0]){PlayGameServices.unlockAchievement(Achievements[15], true);}
		if(PlayerPrefs.GetInt(StoreManager.FreeswapUsed)>=UnlockAchievementUseBoosters[1]){PlayGameServices.unlockAchievement(Achievements[16], true);}
		if(PlayerPrefs.GetInt(StoreManager.ZipZapUsed)>=UnlockAchievementUseBoosters[2]){PlayGameServices.unlockAchievement(Achievements[17], true);}
		if(PlayerPrefs.GetInt(StoreManager.RowUsed)>=UnlockAchievementUseBoosters[3]){PlayGameServices.unlockAchievement(Achievements[18], true);}
		if(PlayerPrefs.GetInt(StoreManager.ColorbombUsed)>=UnlockAchievementUseBoosters[4]){PlayGameServices.unlockAchievement(Achievements[19], true);}
				// From here the thresholds are literals: 50 for the frozen, lock, rock and shaded
				// counters, and 10 for the cherry, climbing, fox and bomb-veggie counters.
				if(PlayerPrefs.GetInt(StoreManager.FrozenUsed)>=50){PlayGameServices.unlockAchievement(Achievements[20], true);}
		if(PlayerPrefs.GetInt(StoreManager.LockUsed)>=50){PlayGameServices.unlockAchievement(Achievements[21], true);}
		if(PlayerPrefs.GetInt(StoreManager.RockUsed)>=50){PlayGameServices.unlockAchievement(Achievements[22], true);}
		if(PlayerPrefs.GetInt(StoreManager.shadedUsed)>=50){PlayGameServices.unlockAchievement(Achievements[23], true);}
		if(PlayerPrefs.GetInt(StoreManager.CherryUsed)>=10){PlayGameServices.unlockAchievement(Achievements[24], true);}
		if(PlayerPrefs.GetInt(StoreManager.ClimbingUsed)>=10){PlayGameServices.unlockAchievement(Achievements[25], true);}
		if(PlayerPrefs.GetInt(StoreManager.foxUsed)>=10){PlayGameServices.unlockAchievement(Achievements[26], true);}
		// TreasureUsed feeds two tiers: 5 unlocks Achievements 27 and 25 unlocks Achievements 29,
		// so a count of 30 sends both requests.
		if(PlayerPrefs.GetInt(StoreManager.TreasureUsed)>=5){PlayGameServices.unlockAchievement(Achievements[27], true);}
		if(PlayerPrefs.GetInt(StoreManager.BombveggiesUsed)>=10){PlayGameServices.unlockAchievement(Achievements[28], true);}
		if(PlayerPrefs.GetInt(StoreManager.TreasureUsed)>=25){PlayGameServices.unlockAchievement(Achievements[29], true);}
	}
	}
}
