/*
 * Holds the PlayerPrefs key names and prices for the game, along with static helpers that read and
 * write coins, gems, lives and booster counts. Awake registers the instance in mee and, on first
 * run, seeds default values. Coin changes go through CHECK_COINS_AND_DEDUCT, AddCoins, RemoveCoins
 * or SaveCoins, which each write KEY_COINS and broadcast COINS_UPDATED through ListenerClass. The
 * static field coins is a cache that these methods reload from PlayerPrefs before use. The booster
 * helpers pair a saved count with a selection flag that several of them clear once it has been
 * read.
 */
using UnityEngine;

using System.Collections;

using Parse;

using Facebook;
using System.Collections.Generic;


public class StoreManager : MonoBehaviour
{

    /// <summary>
    /// Unlock levels, each paired with the flag key below that has the same prefix.
    /// </summary>
    public const int LOLIPOP_UNLOCK_LVL=9;
	
	public const int CHACOPLUS_UNLOCK_LVL=10;
	
	public const int GRID_UNLOCK_LVL=13;
	
	public const int MAGIC_UNLOCK_LVL=14;
	
	public const int SWAP_UNLOCK_LVL=20;
	
	public const string LOLIPOP_UNLOCK_LVL_STR="IsLolipopUnlocked";
	
	public const string CHACOPLUS_UNLOCK_LVL_STR="IsChacoplusUnlocked";
	
	public const string GRID_UNLOCK_LVL_STR="IsGridUnlocked";
	
	public const string MAGIC_UNLOCK_LVL_STR="IsMagicUnlocked";
	
	public const string SWAP_UNLOCK_LVL_STR="IsSwapUnlocked";

	public const string BEST_SCORES = "HighScore";
	
	public const string FBLOGIN_FIRSTTIME="FBLoginForFirstTime";

	public const string UNLIMITED_LIVES="GivenLives";
	
	public static int NoOfLives;
	
	/// <summary>
	/// Cache of the coin balance; every method shown reloads it from KEY_COINS before using it.
	/// </summary>
	static int coins;
	static bool temp;
    public static StoreManager mee;

	/// <summary>
	/// Keys for the saved counts of boosters 1 to 4.
	/// </summary>
	public static  string BOOSTER_KEY1="myBoosterKey1";
	public static string BOOSTER_KEY2="myBoosterKey2";
	public static string BOOSTER_KEY3="myBoosterKey3";
	public static string BOOSTER_KEY4="myBoosterKey4";



	public static string [] dallelixBoostersUnlocked={"w1","w2","w3","w4"};



	/// <summary>
	/// Selection flags; a value of 1 lets GET_BOOSTERn_SELECTED return the saved count.
	/// </summary>
	public static int isBooster1_selected=0;
	public static int isBooster2_selected=0;
	public static int isBooster3_selected=0;
	public static int isBooster4_selected=0;
	
	/// <summary>
	/// Key whose stored string marks that initKEYS has already run once.
	/// </summary>
	private static string prev_saved_key="PREKEY";

	public static string KEY_COINS="GAMEKEY4COINS";
	
	
	/// <summary>
	/// Coin prices, each charged through CHECK_COINS_AND_DEDUCT by its GET wrapper.
	/// </summary>
	private static int moves_amt=25; 
	private static int life_amt=100; 
	private static int row_amt=75; 
	private static int column_amt=100; 
	private static int colorBomb_amt=125; 
	private static int removeSingleEle_amt=50; 
	private static int lolypop_amt=50; 
	private static int magicball_amt=111; 
	private static int chocopluspwr_amt=111; 
	private static int freeswitch_amt=111; 
	private static int chocogrid_amt=111; 
	private static int colorchanger_amt=111; 
	 
	public static string LOLYPOP="loly_pwr";
	public static string MAGICBALL="magic_pwr";
	public static string ROCKET_H="rocketH_pwr";
	public static string ROCKET_V="rocketV_pwr";
	public static string CHOCO_PLUS_PWR="chocoplus_pwr";
	public static string FREESWITCH="freeSwitch_pwr";
	public static string CHOCOGRID="chocogrid_pwr";
	public static string COLORCHANGER="colorchanger_pwr";

	public static string levelstarsStr="levelstarsdata_87";
	
	public static string levelsUnlockedStr="levelsUnlock_87";
	public static string levelsUnlockedDaillyChallenge="DcLevelsUnlock_87";

	public static string TotalGems="CyvizaGems";

	public static string TotalLifes="GameLifes";

	/// <summary>
	/// Each of these arrays holds 9 keys, one per slot, so index i in one array lines up with index
	/// i in the others.
	/// </summary>
	public static string[] CollectedTargets={"Ta1","Ta2","Ta3","Ta4","Ta5","Ta6","Ta7","Ta8","Ta9"};//collected targets no.

	public static string[] FarmTargets={"T1","T2","T3","T4","T5","T6","T7","T8","T9"};//targets no.


	public static string[] TargetStage={"Ts1","Ts2","Ts3","Ts4","Ts5","Ts6","Ts7","Ts8","Ts9"};//targets no.

	public static string[] powerUpsLocked={"p1","p2","p3","p4","p5","p6","p7","p8","p9"};

	public static string[] powerUpsCount={"pc1","pc2","pc3","pc4","pc5","pc6","pc7","pc8","pc9"};
	
	public static string[] PowerUPUnlockedConform={"pd1","pd2","pd3","pd4","pd5","pd6","pd7","pd8","pd9"};



    public static string OneDaytime = "Newday";
    /// <summary>
    /// Key for the wheel's next spin price, which Spinit doubles after each spin.
    /// </summary>
    public static string SpinBetAmount = "SpinbetAmount";
    public static string Daily_challenege = "daily_challenge";
    public static string Daily_challenege_taskNumber = "Daily_challenege_taskNumber";


    public static string[] reward_DC = { "dc1", "dc2", "dc3", "dc4", "dc5" };
    public static string[] preGameBooster = { "pb1", "pb2", "pb3", "pb4" };
    public static string inboosterkey = "BOOSTERSPASTRY";

    public static string NewUSer_count = "newuser";
    public static string LifesTask = "lifesTask";

    public static string StripedRows = "StripedRows";
    public static string StripedColumn = "StripedColumn";

    public static string LTpower = "LTpower";
    public static string FivePower = "FivePower";
    public static string MegabombPower = "MegabombPower";
    public static string HammerUsed = "HammerUsed";
    public static string FreeswapUsed = "FreeswapUsed";
    public static string ZipZapUsed = "ZipZapUsed";
    public static string RowUsed = "RowUsed";
    public static string ColorbombUsed = "ColorbombUsed";
    public static string FrozenUsed = "FrozenUsed";
    public static string RockUsed = "RockUsed";
    public static string LockUsed = "LockUsed";
    public static string shadedUsed = "shadedUsed";
    public static string CherryUsed = "CherryUsed";
    public static string ClimbingUsed = "ClimbingUsed";
    public static string foxUsed = "foxUsed";
    public static string BombveggiesUsed = "BombveggiesUsed";
    public static string TreasureUsed = "TreasureUsed";

    /// <summary>
    /// Built once, when the class is first initialized, from Application.persistentDataPath.
    /// </summary>
    public static string APP_PERSISTENT_PATH = Application.persistentDataPath + "/chocodata.xml";

    public static string PROFILEPIC_PERSISTENT_PATH = Application.persistentDataPath + "/friendImage.jpg";

    public static string MusicOn = "musicon";

    public static string SoundOn = "SoundOn";

    // Use this for initialization
    void Awake()
    {
        // Registers this instance before seeding defaults, so other code can reach it through mee.
        mee = this;

        initKEYS();
        farmParadise();
    }
    public void farmParadise()
    {
		
        // Seeds defaults only when the level-unlock key is missing: level 1, 50 coins, music and
        // sound on.
        if (!PlayerPrefs.HasKey(levelsUnlockedStr))
        {
            PlayerPrefs.SetInt(levelsUnlockedStr, 1);
            PlayerPrefs.SetInt(NewUSer_count, 0);
            PlayerPrefs.SetInt(LifesTask, 0);
            PlayerPrefs.SetInt(KEY_COINS, 50);
            PlayerPrefs.SetInt(MusicOn, 1);
            PlayerPrefs.SetInt(SoundOn, 1);
        }
    }

    static void initKEYS() {
        // PlayerPrefs returns an empty string for a missing key, so the first call stores a marker
        // and later calls cache the balance.
        if (PlayerPrefs.GetString(prev_saved_key) == string.Empty)
        {
            PlayerPrefs.SetString(prev_saved_key, "datasaved");




        }
        else
        {
            coins = PlayerPrefs.GetInt(KEY_COINS);
        }
	
	}
	
		
	public static int GET_BOOSTER1_SAVED()
	{
		return PlayerPrefs.GetInt(BOOSTER_KEY1);
	}


	public static void SET_BOOSTER1(int num)
	{
		// Rejects counts above 5; negative counts are not checked.
		if(num>5) 
		{
			Debug.LogError("MAX 5 BOOSTERS POSSIBLE TO SET");
			
			return;
			
		}

		PlayerPrefs.SetInt(BOOSTER_KEY1, num);
	}

	public static void DEDUCT_A_BOOSTER1()
	{
		int oldBoost = PlayerPrefs.GetInt(BOOSTER_KEY1);
		
		
		// Keeps the count from going below zero.
		if(oldBoost>0)
		{oldBoost--;
			
		}
		
		PlayerPrefs.SetInt(BOOSTER_KEY1, oldBoost);

		Debug.Log(" b1 **************** " + PlayerPrefs.GetInt(BOOSTER_KEY1));
		
	}
	
	public static int GET_BOOSTER1_SELECTED()
	{
		int b=0;

		// Unlike boosters 2 to 4, this does not clear the selection flag, so repeated calls keep
		// returning the count.
		if(GET_BOOSTER1_SAVED()>0  && isBooster1_selected == 1)
		{
			b=GET_BOOSTER1_SAVED();
		}
		return b;
	}
	
	
	public static int GET_BOOSTER2_SAVED()
	{
		return PlayerPrefs.GetInt(BOOSTER_KEY2);
	}
	
	
	public static void SET_BOOSTER2(int num)
	{
		if(num>3) 
		{
			Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
			
			return;
			
		}
		
		PlayerPrefs.SetInt(BOOSTER_KEY2, num);
	}

	public static void DEDUCT_A_BOOSTER2()
	{
		int oldBoost = PlayerPrefs.GetInt(BOOSTER_KEY2);
		
		if(oldBoost>0)
		{	oldBoost--;
			
		}
		PlayerPrefs.SetInt(BOOSTER_KEY2, oldBoost);
		
	}
	
	public static int GET_BOOSTER2_SELECTED()
	{
		int b=0;

		if(GET_BOOSTER2_SAVED()>0  && isBooster2_selected == 1)
		{	
			// Clearing the flag makes a second call return 0 until the booster is selected again.
			isBooster2_selected = 0;
			b=GET_BOOSTER2_SAVED();
			
		}
		
		return b;
	}
	
	
	
	public static int GET_BOOSTER3_SAVED()
	{
		return PlayerPrefs.GetInt(BOOSTER_KEY3);
	}
	
	
	public static void SET_BOOSTER3(int num)
	{
		
		
		if(num>3) 
		{
			Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
			
			return;
			
		}
		
		PlayerPrefs.SetInt(BOOSTER_KEY3, num);
	}

	public static void DEDUCT_A_BOOSTER3()
	{
		int oldBoost = PlayerPrefs.GetInt(BOOSTER_KEY3);
		
		if(oldBoost>0)
		{	oldBoost--;
			
		}
		PlayerPrefs.SetInt(BOOSTER_KEY3, oldBoost);
		
	}
	
	public static int GET_BOOSTER3_SELECTED()
	{
		int b=0;
		
		if(GET_BOOSTER3_SAVED()>0  && isBooster3_selected == 1)
		{
			isBooster3_selected = 0;
			b=GET_BOOSTER3_SAVED();
			
		}
		
		return b;
	}
	

	public static int GET_BOOSTER4_SAVED()
	{
		return PlayerPrefs.GetInt(BOOSTER_KEY4);
	}
	
	
	public static void SET_BOOSTER4(int num)
	{
		
		
		if(num>3) 
		{
			Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
			
			return;
			
		}
		
		PlayerPrefs.SetInt(BOOSTER_KEY4, num);
	}

	public static void DEDUCT_A_BOOSTER4()
	{
		int oldBoost = PlayerPrefs.GetInt(BOOSTER_KEY4);
		
		if(oldBoost>0)
		{	oldBoost--;
			
		}
		PlayerPrefs.SetInt(BOOSTER_KEY4, oldBoost);
		
	}
	
	public static int GET_BOOSTER4_SELECTED()
	{
		int b=0;
		
		if(GET_BOOSTER4_SAVED()>0  && isBooster4_selected == 1)
		{
			isBooster4_selected = 0;
			b=GET_BOOSTER4_SAVED();
			
		}
		
		return b;
	}
	
	/// <summary>
	/// Re-runs initKEYS and then returns the balance read fresh from PlayerPrefs.
	/// </summary>
	public static int SHOWCOINS() {
		
		initKEYS();
		coins=PlayerPrefs.GetInt(KEY_COINS);
		return coins;
		
	}
	
	/// <summary>
	/// Each of these wrappers charges one fixed price and returns whether the charge went through.
	/// </summary>
	public static bool GETMOVES() {
		
		return CHECK_COINS_AND_DEDUCT(moves_amt);
		
	}
	
	public static bool GETLIVES() {
		
		return CHECK_COINS_AND_DEDUCT(life_amt);
		
	}
	
	public static bool GETROWCLEAR_BOOSTER() {
		
		return CHECK_COINS_AND_DEDUCT(row_amt);
		
	}
	
	public static bool GETCOLUMNCLEAR_BOOSTER() {
		
		return CHECK_COINS_AND_DEDUCT(column_amt);
		
	}
	
	
	
	public static bool GETCOLOR_BOOSTER() {
		
		return CHECK_COINS_AND_DEDUCT(colorBomb_amt);
		
	}	
	public static bool GET_LOLYPOP() {
		return CHECK_COINS_AND_DEDUCT(lolypop_amt);
	}
	public static bool GET_MAGICALBALL() {
		return CHECK_COINS_AND_DEDUCT(magicball_amt);
	}
	public static bool GET_CHOCOPLUSPOWER() {
		return CHECK_COINS_AND_DEDUCT(chocopluspwr_amt);
	}
	public static bool GET_FREESWITCH() {
		return CHECK_COINS_AND_DEDUCT(freeswitch_amt);
	}
	public static bool GET_CHOCOGRID() {
		return CHECK_COINS_AND_DEDUCT(chocogrid_amt);
	}
	public static bool GET_COLORCHANGER() {
		return CHECK_COINS_AND_DEDUCT(colorchanger_amt);
	}
	
	/// <summary>
	/// Deducts only when the balance covers the price. With 100 coins, a price of 100 leaves 0 and
	/// returns true; a price of 125 returns false and leaves the balance unchanged.
	/// </summary>
	public static bool CHECK_COINS_AND_DEDUCT(int deductCoins)
	{
		
		coins=PlayerPrefs.GetInt(KEY_COINS);
		
		bool shuld_update=false;
		
		
		
		if(coins >= deductCoins)
		{
			
			shuld_update=true;
			
			coins= coins - deductCoins; // REMOVE COINS
			
			PlayerPrefs.SetInt(KEY_COINS, coins);
			
			ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED);
		}
		else{
			
			shuld_update=false;
			
		}
		
		return shuld_update;
	}
	
	
	/// <summary>
	/// Overwrites the balance without checking the value.
	/// </summary>
	public static void SaveCoins(int _coins) {
		
		PlayerPrefs.SetInt(KEY_COINS, _coins);
		
		ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED);
		
	}

	public static void SaveGems(int _gems) {
		PlayerPrefs.SetInt (TotalGems, _gems);
		ListenerClass.sendEventTypeOf (M3MEvents.GEMS_UPDATED);
		}

	/// <summary>
	/// Adds to the stored total, then refreshes the "gems_txt" label and broadcasts GEMS_UPDATED.
	/// </summary>
	public static void AddGems(int _gems)
	{
		PlayerPrefs.SetInt(TotalGems, PlayerPrefs.GetInt(TotalGems)+_gems);
		print ("total gems " + PlayerPrefs.GetInt (TotalGems));
		GameObject.Find ("gems_txt").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt(TotalGems);
		ListenerClass.sendEventTypeOf (M3MEvents.GEMS_UPDATED);

	}
	/// <summary>
	/// Adds coins, then refreshes the UI, records the purchase, closes the store and logs an
	/// analytics event. Callers that only grant a reward also trigger all of these steps.
	/// </summary>
	public static void AddCoins(int tcoins)
    {

		coins=PlayerPrefs.GetInt(KEY_COINS);
		
		coins = coins + tcoins;
		
		PlayerPrefs.SetInt(KEY_COINS, coins);
		
		ListenerClass.sendEventTypeOf (M3MEvents.COINS_UPDATED);
		// Refreshes the label only when a "coins_txt" object exists in the scene.
		if(GameObject.Find("coins_txt")!=null)
			{
				GameObject.Find ("coins_txt").GetComponent<TextMesh> ().text = "   "+PlayerPrefs.GetInt(KEY_COINS);
			}

        gameConfigs.mee.jarToast(tcoins+" Coins Added Successfully..!");


		// Increments a per-level counter, such as "L5", and a running total on the Parse object,
		// then saves it in the background.
		if (GameConfigs2015.myPurchases != null) {
						GameConfigs2015.myPurchases.Increment ("L" + MironoLevelParserXML.currentLevel);
			GameConfigs2015.myPurchases.Increment ("PTotal");
						GameConfigs2015.myPurchases.SaveAsync ();
				}

		// Closes the store through the in-game navigator or the shop, depending on the loaded
		// scene.
		if (Application.loadedLevelName == "InGame") {

			PopUpNavigator.obj.CloseStore ();

		} else {

			Farm_shop.mee.CloseStore ();
		}

		// Tags the Parse event with the current level and a fixed event type.
		IDictionary<string, string> dimensions = new Dictionary<string, string>();
		dimensions.Add("level", MironoLevelParserXML.currentLevel.ToString());
		dimensions.Add("etype", "paidon");

		ParseAnalytics.TrackEventAsync("balutm", dimensions);
		
	}
	
    /// <summary>
    /// Subtracts without a balance check, so the result can be negative; Spinit checks for this
    /// afterward and refunds.
    /// </summary>
    public static void RemoveCoins(int tcoins){

            coins = PlayerPrefs.GetInt(KEY_COINS);

            coins = coins - tcoins;

            PlayerPrefs.SetInt(KEY_COINS, coins);

			ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED);

			GameObject.Find ("coins_txt").GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt (KEY_COINS);


	}
	/// <summary>
	/// Adds to the stored life total and writes it to the "lifes_txt" label.
	/// </summary>
	public static void AddLifes(int lifes)
	{
		Debug.LogError ("giving lifes");

		PlayerPrefs.SetInt(TotalLifes, PlayerPrefs.GetInt(TotalLifes)+lifes);

		GameObject.Find ("lifes_txt").GetComponent<TextMesh> ().text = "L: " +PlayerPrefs.GetInt(TotalLifes);

	}
	/// <summary>
	/// Subtracts with no lower bound, and refreshes the label only if it is found.
	/// </summary>
	public static void RemoveLifes(int lifes)
	{
		PlayerPrefs.SetInt(TotalLifes, PlayerPrefs.GetInt(TotalLifes)-lifes);

		print ("QUAREBEX:=" + PlayerPrefs.GetInt (TotalLifes));

		if (GameObject.Find ("lifes_txt")) {
			
			GameObject.Find ("lifes_txt").GetComponent<TextMesh> ().text = "L: " + PlayerPrefs.GetInt(TotalLifes);
			
		}

	}
}
