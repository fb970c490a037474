/*
 * Turns mouse clicks on scene objects into game actions, picking the action by the clicked
 * object's name, tag and parent name. OnMouseDown runs first: it checks the shared click gate,
 * plays the punch animation and button sound, and runs a few toggles at once. It then defers
 * callfunction by 0.2 s, or by 0.57 s after closing the doors. callfunction checks its name and
 * tag tests in order without stopping at the first match, so one object can trigger several of
 * them. Some handlers hand state to later clicks on other objects through static fields
 * (IndexNumber, prehelpCount, prevesgameObject) and through the Farm_shop.PageNameis string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Parse;
using Prime31;
using UnityEngine;

/// <summary>
/// One instance sits on each clickable object; the inspector flags below choose its animation, its
/// door-shutter delay and the page it opens.
/// </summary>
public class onMouseDownFun : MonoBehaviour {
    /// <summary>
    /// When true, OnMouseDown plays a punch-scale animation on the clicked object; lessanimRequired
    /// picks the smaller punch.
    /// </summary>
    public bool animRequired = true;
	/// <summary>
	/// Static, so the farmShop_Ok_btn click can use the index set by an earlier sell_btn click on a
	/// different object.
	/// </summary>
	public static int IndexNumber;
    /// <summary>
    /// Remaining count for the current daily-challenge task, worked out on each click (for example
    /// 500 − 320 collected = 180).
    /// </summary>
    int dc = 1;
	/// <summary>
	/// Page of the help popup now shown: help_btn resets it to 0, each HNext click adds 1, and
	/// CloseHelp runs when it reaches 5.
	/// </summary>
	public static int prehelpCount;
	/// <summary>
	/// Start overwrites this, so it holds whichever instance started most recently.
	/// </summary>
	public static onMouseDownFun mee;
    AudioSource MyAudioSource;
    GameObject doorObj;
    /// <summary>
    /// Optional page to show for settings_btn, help_btn and some close or confirm buttons; when it
    /// is null, those handlers fall back to Farm_shop pages.
    /// </summary>
    public GameObject pagetoOpen;
    int DallelixBooster;
    /// <summary>
    /// Only used when animRequired is true; it switches the punch from (0.3, 0.4, 1) to (0.1, 0.1,
    /// 1).
    /// </summary>
    public bool lessanimRequired=false;
    public static string clickBtName=string.Empty;
	/// <summary>
	/// When true and a "Doors" object exists, the click closes the doors and waits 0.57 s instead
	/// of 0.2 s before callfunction runs.
	/// </summary>
	public bool shutterRequired;
    public static string b_note = string.Empty;
    /// <summary>
    /// Static, so it is shared by all powerup_note cards: it remembers the last card flipped so the
    /// next click can flip that card back.
    /// </summary>
    static GameObject prevesgameObject;
    /// <summary>
    /// Coin cost parsed from the status text on a Shop_collections click; farmShop_Ok_btn later
    /// compares the coin balance against it.
    /// </summary>
    int TotalCoinstospend;
    int TotalGemstospend;
    AudioPlayer ap;
    /// <summary>
    /// Shortcut to the game manager returned by JMFUtils.gm; QuitIngame and QuitIngame_NO use its
    /// HumanCharacter.
    /// </summary>
    static GameManager gm { get { return JMFUtils.gm; } }
    /// <summary>
    /// Each button gets its own AudioSource, created here with playOnAwake off, so the click sound
    /// plays only when OnMouseDown calls Play.
    /// </summary>
    void Start() {
        mee = this;
        MyAudioSource = gameObject.AddComponent<AudioSource>();
        MyAudioSource.playOnAwake = false;
    }
    /// <summary>
    /// Sets the page name to level selection and hides the parent of the help OK button. It shows
    /// Help_holder again only while the new-user counter pref is 0.
    /// </summary>
    void HideTHings() {
        Farm_shop.PageNameis = "LevelSelction";
        Farm_shop.mee.help_okbtn.gameObject.transform.parent.gameObject.SetActive(false);
        if (PlayerPrefs.GetInt(StoreManager.NewUSer_count) == 0) {
            Farm_shop.mee.Help_holder.SetActive(true);
        }
    }

    /// <summary>
    /// Invoked 0.6 s after QuitIngame_NO starts a 0.5 s shrink of the quit board, so the board
    /// hides only after that animation has had time to finish.
    /// </summary>
    public void disablethings() {
        print("pause close");
        iTween.MoveTo(gm.HumanCharacter.gameObject, iTween.Hash("x", -6.5, "z", 27));
        PopUpNavigator.mee.quitHolder.SetActive(false);
        PopUpNavigator.mee.quitboard.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called by name through Invoke, 10 s after a daily-challenge reward; renaming it silently
    /// breaks that delayed call.
    /// </summary>
    public void GiveNewtask() {
        Farm_shop.mee.AssignNewChallenge();
    }
    /// <summary>
    /// Invoked 1 s after DownlaodNewGame, so the claim button replaces the download button only
    /// after downLoadNewGame has been called.
    /// </summary>
    void hideDownloadBtn() {
        TargetBoard.mee.claimBtn.SetActive(true);
        TargetBoard.mee.downloadBtn.SetActive(false);
    }

    /// <summary>
    /// Polls once a second while the "PGSSignedIn" key is missing and the service still reports
    /// signed in. G_signout deletes the key first, so this waits for the sign-out to take effect
    /// before asking farm_menu to refresh its sign-in display.
    /// </summary>
    void waitAndCheckImage() {
        if (!PlayerPrefs.HasKey("PGSSignedIn") && PlayGameServices.isSignedIn()) {
            Invoke("waitAndCheckImage", 1);
            return;
        }
        // FindObjectOfType returns null outside the menu scene, so the refresh is skipped there.
        farm_menu fm = FindObjectOfType<farm_menu>();
        if (fm) {
            Debug.Log("Player signout check " + PlayGameServices.isSignedIn());
            fm.CheckGoogleSignin();
        }
    }

    /// <summary>
    /// Holds the delayed dispatch started from OnMouseDown. Every if below is checked in order, and
    /// only a few branches return early. Most branches do nothing while
    /// gameConfigs.ismoreGamesShowing is true.
    /// </summary>
    void callfunction() {
        Debug.Log("ONmousedown callfunction");
        if (gameObject.name == "LC_Close" && !gameConfigs.ismoreGamesShowing)
		{            PopUpNavigator.obj.HideLCEventHandler();
		}
        if (name == "DC_Close" && !gameConfigs.ismoreGamesShowing)
        {
            PopUpNavigator.mee.closeDcHolder();
        }

		// Starts authentication only when the player is not already signed in.
		if (gameObject.name == "G_signin" && !PlayGameServices.isSignedIn ()) {
			PlayGameServices.authenticate();
		}
		
		// The pref key is removed before the delayed check, so waitAndCheckImage keeps polling
		// until the service reports the player signed out.
		if (gameObject.name == "G_signout") {
			PlayGameServices.signOut();
			PlayerPrefs.DeleteKey("PGSSignedIn");
			Invoke("waitAndCheckImage", 1.0f);
		}

        if (gameObject.name == "UpdateBT") {
            InitializeParseUser.storeAnlyticsData("updating");
			Application.OpenURL("market://details?id=com.calvivia.farmparadise");
        }
        if (gameObject.name == "UpdateClose") {
            gameObject.transform.parent.gameObject.SetActive(false);
        }

        // The quit counters are incremented and saved, and the save's continuation quits the app.
        // The QuitGame call 2 s later quits anyway if the save has not finished. Without the
        // network flag or the counter object, the app quits at once.
        if (gameObject.name == "ExtiYes") {
            if (ExitU5.obj != null && ExitU5.obj.ExitQuitTint != null) {
                ExitU5.obj.ExitQuitTint.SetActive(true);
            }
            if (GameConfigs2015.myGameClose != null && FBMainMenu.IsInternetON) {
                // The level counter key is "L" plus the level number, for example "L12" for level
                // 12.
                GameConfigs2015.myGameClose.Increment("L" + MironoLevelParserXML.currentLevel);
                GameConfigs2015.myGameClose.Increment(Application.loadedLevelName);
                GameConfigs2015.myGameClose.SaveAsync().ContinueWith(t => {
                    Application.Quit();
                });
                Invoke("QuitGame", 2f);
            } else {
                Application.Quit();
            }
        }

        if (gameObject.name == "ExitNo") {
            ExitU5.obj.hideNewExitU5();
        }

        if (gameObject.name == "Exit_Invite") {
            Debug.Log("--- exit invite clicked---");
            FBMainMenu.Instance.InviteFriendsOnExitPage();
        }

        if (gameObject.name == "InviteClose") {
            ExitPage.Obj.HideInviteOnly();
        }

        // This and the following download or claim buttons are skipped while
        // gameConfigs.ismoreGamesShowing is true, except DownlaodFreeGame.
        if (name == "like_btn" && !gameConfigs.ismoreGamesShowing) {
            FBMainMenu.LikeONFB();
            InitializeParseUser.storeAnlyticsData("LIke");
        }

        if (name == "dld_btn" && !gameConfigs.ismoreGamesShowing) {
            Farm_shop.PageNameis = "DownlaodPage";
            TargetBoard.mee.showFreeLivesBG(gameObject);
        }

        if (name == "DownlaodNewGame" && !gameConfigs.ismoreGamesShowing) {
            GameConfigs2015.downLoadNewGame();
            Invoke("hideDownloadBtn", 1f);
        }
		
		if (name == "DownlaodFreeGame") {
			Application.OpenURL(GameConfigs2015.DownLoadFreegameData);
		}

        if (name == "ClaimReward" && !gameConfigs.ismoreGamesShowing) {
            GameConfigs2015.cliamNow();
        }

        if (name == "download_close" && !gameConfigs.ismoreGamesShowing) {
            Farm_shop.PageNameis = "LevelSelction";
            gameObject.transform.parent.gameObject.SetActive(false);
        }

        // Scene changes here go through the "Loading" scene, with loading.levelname set to the
        // destination scene name.
        if (gameObject.name == "play_btn" && !gameConfigs.ismoreGamesShowing) {
            Farm_shop.PageNameis = "LevelSelction";
            Application.LoadLevel("Loading");
            loading.levelname = "farm_levelselection";
        }

        // quit_yes and quit_no run even while the more-games flag is set, and both clear it first.
        if ((name == "quit_yes")) 
		{
            gameConfigs.ismoreGamesShowing = false;
            // Shrinks the quit board to zero, shows the level-fail popup, and marks the game
            // paused. It then adds to the per-level quit counter and sends a "quits" analytics
            // event with the level number.
            iTween.ScaleTo(PopUpNavigator.mee.quitboard.gameObject, iTween.Hash("x", 0, "y", 0, "easetype", iTween.EaseType.easeOutBounce));
            PopUpNavigator.obj.ShowLevelFail();
            GameManager.gamePaused = true;
            WinningConditions.obj.CryAnim();
            if (GameConfigs2015.myQuits != null)
            {
                GameConfigs2015.myQuits.Increment("L" + MironoLevelParserXML.currentLevel);
                GameConfigs2015.myQuits.SaveAsync();
            }
            // The event payload has two entries, "level" and "etype"; the level is turned into a
            // string by concatenating it with "".
            Dictionary<string, string> new_values = new Dictionary<string,string>();
            new_values.Add("level", "" + MironoLevelParserXML.currentLevel);
            new_values.Add("etype","quits");
            ParseAnalytics.TrackEventAsync("renlatia", new_values);
        }
		
        if ((name == "quit_no"))
        {
            gameConfigs.ismoreGamesShowing = false;
		
            Debug.Log("quit no?");
            QuitIngame_NO();
        }
        // Closes the booster popup before handing the OK to PopUpNavigator.
        if ((gameObject.name == "endgame"))
        {
            Extrapack_btns.mee.CloseBoosterPopup();
            PopUpNavigator.obj.OkClicked();
        }

      

        // The coins label is refreshed before the check. With 100 coins, 75 are removed and play
        // continues (leaving 25); with 60 coins the purchase page opens instead.
        if ((gameObject.name == "keepmoving") && !gameConfigs.ismoreGamesShowing)
        {

            print(PlayerPrefs.GetInt(StoreManager.KEY_COINS) + " available coins");
            GameObject.Find("coins_txt").GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt(StoreManager.KEY_COINS);
            if (PlayerPrefs.GetInt(StoreManager.KEY_COINS) >= 75)
            {
                WinningConditions.obj.cyvizaGameEnd = false;
                StoreManager.RemoveCoins(75);
                PopUpNavigator.obj.KeepPlayingClicked();
            }
            else
            {
                PopUpNavigator.obj.ShowPurchasePage();
            }
        }

        if ((gameObject.name == "Replay") && !gameConfigs.ismoreGamesShowing)
        {
            Application.LoadLevel("Loading");
            loading.levelname = "farm_levelselection";
        }
        // StartsWith is case-sensitive, so "Buy…" objects go to in-app purchase while the
        // lowercase "buy_…" names below add currency directly.
        if ((gameObject.name.StartsWith("Buy")) && !gameConfigs.ismoreGamesShowing)
        {
			print("Renlatia Name:="+gameObject.name);
            // The SKU index is the object name's last character minus one; for example "Buy3"
            // gives '3', so 3 − 1 = 2 and allSkus[2] is used. Only one digit is read, so this
            // handles at most nine SKUs.
            int boosterId = int.Parse(gameObject.name.ToCharArray()[gameObject.name.Length - 1].ToString()) - 1;
            GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[boosterId]);

        }


        if ((gameObject.name == "OkBtn_hide") && !gameConfigs.ismoreGamesShowing)
        {
		
			farm_levelSelection.mee.HandleCloseCurrentPopupEvent();
        }

   

        // With no lives left, the player goes back to level selection and the rest of the retry is
        // skipped.
        if ((gameObject.name == ("Retry_btn")) && !gameConfigs.ismoreGamesShowing) {
            if (StoreManager.NoOfLives <= 0) {
                Application.LoadLevel("Loading");
                loading.levelname = "farm_levelselection";
                return;
            }

            if ((SliderControlHorizontal.mee)) {
                SliderControlHorizontal.mee.HideMe();
            }

            if ((gameConfigs.mee)) {
                gameConfigs.mee.runActions(gameConfigs.INGAME_page,MironoLevelParserXML.currentLevel);
            }

            TargetBoard.mee.Resettarget();
            // All four pre-game booster selections are cleared, so a retried level starts with
            // none selected.
            StoreManager.isBooster1_selected = 0;
            StoreManager.isBooster2_selected = 0;
            StoreManager.isBooster3_selected = 0;
            StoreManager.isBooster4_selected = 0;

            // The target board's pre-game values are reloaded from the level parser before the
            // InGame scene loads.
            TargetBoard.PregameValues= MironoLevelParserXML.getMyBoardColumnsData(1);

            Application.LoadLevel("Loading");
            loading.levelname = "InGame";

            if (GameConfigs2015.myLL != null) {
                GameConfigs2015.myLL.Increment("L" + MironoLevelParserXML.currentLevel);
                GameConfigs2015.myLL.SaveAsync();
            }
        }


        if ((gameObject.name == "LF_Close") && !gameConfigs.ismoreGamesShowing) {
			
			 PopUpNavigator.obj.HideLFEventHandler();
        }

        // Starts the level from the target board: it hides the slider, runs the in-game actions
        // for the current level, clears the beaten-score flag, and counts a level load.
        if ((gameObject.name == "TR_Play") &&!gameConfigs.ismoreGamesShowing) {
            if ((SliderControlHorizontal.mee)) {
                SliderControlHorizontal.mee.HideMe();
            }

            if ((gameConfigs.mee)){
                gameConfigs.mee.runActions(gameConfigs.INGAME_page,MironoLevelParserXML.currentLevel);
            }
            LcAnim.IsFBscoreBeated = false;
            
            if (!LcontrollerNew.isChallengemode) {
                // Reads the best-scores array sized to LController.totallevels, with missing
                // entries defaulting to 0. Levels are numbered from 1, so level 1 reads index 0.
                int[] scores = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES, 0, LController.totallevels);
                SliderControlHorizontal.CurrentPlayerLevelBestScore = scores[MironoLevelParserXML.currentLevel - 1];
            }
            Application.LoadLevel("Loading");
            loading.levelname = "InGame";

            if (GameConfigs2015.myLL != null) {
                GameConfigs2015.myLL.Increment("L" + MironoLevelParserXML.currentLevel);
                GameConfigs2015.myLL.SaveAsync();
            }
        }
        if ((gameObject.name == ("TR_Close")) && !gameConfigs.ismoreGamesShowing) {
            print(" close target board");
            TargetBoard.obj.HideTarget();
        }

             
      

        // These currency grants have no ismoreGamesShowing check and call StoreManager directly,
        // matched by exact button name.
        if ((gameObject.name == "buy_0.99")) {
            StoreManager.AddCoins(25);
        }
        if ((gameObject.name == ("buy_4.99"))) {
            StoreManager.AddCoins(135);
        }
        if ((gameObject.name == ("buy_9.99"))) {
            StoreManager.AddCoins(275);
        }
        if ((gameObject.name == ("buy_19.99"))) {
            StoreManager.AddCoins(575);
        }
        if ((gameObject.name == ("buy_49.99"))) {
            StoreManager.AddCoins(1475);
        }
        if ((gameObject.name == ("buy_99.99"))) {
            StoreManager.AddGems(3125);
        }
        if ((gameObject.name == "GEMS_99")) {
            StoreManager.AddGems(1000);
        }

      

        if ((gameObject.name == ("PUR_Close")) && !gameConfigs.ismoreGamesShowing)
        {
            PopUpNavigator.obj.CloseStore();
        }
        if ((gameObject.name == ("SpinWheelBtn")) && !gameConfigs.ismoreGamesShowing)
        {
            print("cyviza");
            TargetBoard.obj.SPIN_WHEEL.SetActive(true);
        }
		
        // If pagetoOpen is set it is shown and punched. Otherwise the settings page opens unless
        // the page name is "settings_btn". The page name and the sound check are left alone while
        // in game.
        if ((name == "settings_btn") && !gameConfigs.ismoreGamesShowing) 
		{
            print(pagetoOpen + " setings ");
            if (pagetoOpen != null) {
                pagetoOpen.SetActive(true);
                PunchIt(pagetoOpen);
            }else if( Farm_shop.PageNameis != "settings_btn") {
                Farm_shop.mee.OpenSettingsPage();
			
            }
            if (Farm_shop.PageNameis != "InGame") {
                Farm_shop.PageNameis = "settings_page";
            }
            Debug.Log(Farm_shop.PageNameis);
            if (Farm_shop.PageNameis != "InGame") {
                TargetBoard.mee.checkSounds();
            }
        }

        if ((name == "credits") && !gameConfigs.ismoreGamesShowing) {
            Farm_shop.mee.OpenAboutPage();
        }

       

        if ((name == "mg_btn") && !gameConfigs.ismoreGamesShowing) {
            Farm_shop.mee.OpenMoregamesPage();
        }

        if ((name == "home") && !gameConfigs.ismoreGamesShowing)
        {
            Farm_shop.PageNameis = "home_page";
            Application.LoadLevel("Loading");
            loading.levelname = "farm_menu";
        }

        // Plus and Contains both open the booster panel for the booster named by the button's
        // parent object.
        if ((gameObject.name == "Plus") && (!gameConfigs.ismoreGamesShowing))
        {
            print(gameObject.transform.parent.name + " -----:: bosster1");
            print(PlayerPrefs.GetInt(StoreManager.BOOSTER_KEY1));
            print(" booster  aa " + BoosterPanel.obj);
            BoosterPanel.obj.DisplayBooster(gameObject.transform.parent.name);
        }
        if ((gameObject.name == ("Contains")) && !gameConfigs.ismoreGamesShowing)
        {
            BoosterPanel.obj.DisplayBooster(gameObject.transform.parent.name);
        }
        if ((gameObject.name == ("SPClose")) && !gameConfigs.ismoreGamesShowing)
        {
            BoosterPanel.obj.HideSelectBooster();
        }
        if ((gameObject.name == ("BPClose")) && !gameConfigs.ismoreGamesShowing)
        {
            print("close it");
            print(" allowed moves : " + MironoLevelParserXML.currentLevelVo.moves);
            BoosterPanel.obj.HidePanel();
        }
        if ((gameObject.name == ("BOOSTER_BUY")) && !gameConfigs.ismoreGamesShowing)
        {
            print("GOT IN BUY");
            BoosterPanel.obj.PurchaseBooster();
            BoosterPanel.obj.HidePanel();
        }
		
        // Opening the collections shop hides the help holder, and it unlocks the Facebook lock
        // once the unlocked-levels pref reaches 4.
        if (((name == "Shop_collections") && (!gameConfigs.ismoreGamesShowing))) {
            print("shop");
            Farm_shop.mee.Help_holder.SetActive(false);
            Farm_shop.PageNameis = "Shop_collections";
            GameObject.Find("All_Popups").GetComponent<Farm_shop>().Shop_collections_bg.SetActive(true);
            iTween.PunchScale(GameObject.Find("All_Popups").GetComponent<Farm_shop>().Shop_collections_bg.gameObject, new Vector3(0.3f, 0.4f, 1), 0.6f);
            if (PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) >= 4) {
                Farm_shop.mee.facebook_Lock.SetActive(false);
            }
            Farm_shop.mee.ShowNotiferGardenCollection();
        }

        if (((name == "Shop_collections1") && (!gameConfigs.ismoreGamesShowing))) {
            gameObject.transform.parent.gameObject.SetActive(false);
            Farm_shop.PageNameis = "Shop_collections";
            GameObject.Find("All_Popups").GetComponent<Farm_shop>().Shop_collections_bg.SetActive(true);
        }
        // Opens the garden power-ups shop. The claim button for the last used IndexNumber is shown
        // locked when that power-up is marked locked and the player has fewer coins than its coin
        // cost.
        if (((name == "Garden_powerups") && (!gameConfigs.ismoreGamesShowing))) {
            Farm_shop.mee.PopupNeww.SetActive(false);
            gameObject.transform.parent.gameObject.SetActive(false);
            iTween.MoveTo(Farm_shop.mee.PowerShop_btn, iTween.Hash("z", -0.03, "islocal", true));
            Farm_shop.PageNameis = "Garden_powerups";
            GameObject.Find("All_Popups").GetComponent<Farm_shop>().garden_powerups_bg.SetActive(true);
            if (PlayerPrefs.GetInt(StoreManager.powerUpsLocked[IndexNumber]) > 0 && PlayerPrefs.GetInt(StoreManager.KEY_COINS) < Farm_shop.PowerUp_Coins_cost[IndexNumber]) {
                Farm_shop.mee.PowerUp_claim_btns[IndexNumber].GetComponent<SpriteRenderer>().material = Farm_shop.mee.lockmaterial;
            }
            Farm_shop.mee.ShowNotiferCollection();
        }
        // The two Daily_challenge branches split on the Daily_challenege pref: 0 or 1 opens the
        // challenge page, and 2 or more shows the "completed today" message. Both set the new-user
        // counter to 5.
        if ((name == "Daily_challenge") && (PlayerPrefs.GetInt(StoreManager.Daily_challenege) <= 1)) {
            print("daillly chalnge");
            Farm_shop.mee.Help_holder.SetActive(false);
            PlayerPrefs.SetInt(StoreManager.NewUSer_count, 5);
            Farm_shop.PageNameis = "Daily_challenge";
            GameObject.Find("All_Popups").GetComponent<Farm_shop>().Daily_challenge_bg.SetActive(true);
            PunchIt(GameObject.Find("All_Popups").GetComponent<Farm_shop>().Daily_challenge_bg.gameObject);
            iTween.MoveTo(gameObject, iTween.Hash("z", 9.8, "time", .2, "islocal", true));
        }
        if ((name == "Daily_challenge") && (PlayerPrefs.GetInt(StoreManager.Daily_challenege) >= 2)) {
            iTween.MoveTo(gameObject, iTween.Hash("z", 9.8, "time", .2, "islocal", true));
            print("hello");
            Farm_shop.PageNameis = "Daily_challenge";
            Farm_shop.mee.Help_holder.SetActive(false);
            PlayerPrefs.SetInt(StoreManager.NewUSer_count, 5);
            // Moves the popup text to a fixed local y for this message; farmShop_Ok_btn moves it
            // back to −1.44 when the popup is closed.
            Farm_shop.mee.PopUpText_powerups.transform.localPosition = new Vector3(Farm_shop.mee.PopUpText_powerups.transform.localPosition.x, 0.4003174f, Farm_shop.mee.PopUpText_powerups.transform.localPosition.z);
            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "You have completed today's challenge. \n Come back tomorrow for a new challenge!";
            Farm_shop.mee.ConformationPopUp_powerups.SetActive(true);
            BoosterPanel.obj.AddBoostersUnlockPopup();
            GameObject.Find("powerup_i").gameObject.transform.position = Vector3.back * 5f;
            PunchIt(Farm_shop.mee.ConformationPopUp_powerups);
        }


        // Only acts when this button's parent is "facebook_Lock". With a new-user count of 2 or
        // less, it returns to level selection and slides the three new-user help items to their
        // set positions. At exactly 3, pagetoOpen is shown.
        if ((name == "Nothanks_btn") && (!gameConfigs.ismoreGamesShowing) && gameObject.transform.parent.transform.name == "facebook_Lock") {
            Farm_shop.PageNameis = "Shop_collections";
            gameObject.transform.parent.gameObject.SetActive(false);
            print(PlayerPrefs.GetInt(StoreManager.NewUSer_count));
            if (PlayerPrefs.GetInt(StoreManager.NewUSer_count) <= 2) {
                Farm_shop.PageNameis = "LevelSelction";
                Farm_shop.mee.Help_holder.SetActive(false);
                iTween.MoveTo(Farm_shop.mee.help_itemsNewuser[0].gameObject, iTween.Hash("x", -376.7323, "time", .2, "islocal", true));
                iTween.MoveTo(Farm_shop.mee.help_itemsNewuser[1].gameObject, iTween.Hash("z", 9.950551, "time", .2, "islocal", true));
                iTween.MoveTo(Farm_shop.mee.help_itemsNewuser[2].gameObject, iTween.Hash("z", 9.823778, "time", .2, "islocal", true));
            }
            if (PlayerPrefs.GetInt(StoreManager.NewUSer_count) == 3 && pagetoOpen != null) {
                pagetoOpen.SetActive(true);
                Farm_shop.PageNameis = "Shop_collections";
            }
        }
        if ((name == "Close_lifes_btn") && (!gameConfigs.ismoreGamesShowing)) {
            SliderControlHorizontal.mee.gameObject.SetActive(true);
            gameObject.transform.parent.gameObject.SetActive(false);
        }
        if ((name == "dc_close_btn") && (!gameConfigs.ismoreGamesShowing)) {
            Farm_shop.mee.closeDailyChallenge();
        }

        // The checks below run in order by parent name and page name. The help, settings,
        // "BuyCoins"-store, credits and live-lives cases return early. In every other case, the
        // last line hides this button's parent.
        if ((name == "Shop_close_btn") && (!gameConfigs.ismoreGamesShowing)) {
            print(Farm_shop.PageNameis + " csa " + gameObject.transform.parent.transform.name);

            // Help is closed here only while the page name is "helppopUp"; CloseHelp itself also
            // checks that help is the current back-button popup.
            if (gameObject.transform.parent.transform.name == "help_01" && Farm_shop.PageNameis == "helppopUp") {
                CloseHelp();
                return;
            }

            if (gameObject.transform.parent.transform.name == "Shop_setup" || gameObject.transform.parent.transform.name == "garden_powerup_setup") {
                if (PlayerPrefs.GetInt(StoreManager.NewUSer_count) == 3 && gameObject.transform.parent.transform.name == "Shop_setup") {
                    Farm_shop.mee.PopupNeww2.SetActive(false);
                }
                Farm_shop.PageNameis = "LevelSelction";
            }

            if (gameObject.transform.parent.transform.name == ("Conformation_freeLives")) {
                Farm_shop.PageNameis = "buylifes";
                print(GameObject.Find("Conformation_BuyLives") + " aa");
                if (Buttonlives.obj) {
                    Buttonlives.obj.ShowLifepage();
                }
            }
            // With 0 or fewer lives, pagetoOpen is shown and the parent is hidden at the end. With
            // lives left, the lives page is hidden and the method returns, but only if
            // Buttonlives.obj exists.
            if ((gameObject.transform.parent.transform).name == ("Conformation_BuyLives")) {
                if (PlayerPrefs.GetInt(StoreManager.TotalLifes) <= 0) {
                    if (pagetoOpen != null) {
                        pagetoOpen.SetActive(true);
                        PunchIt(pagetoOpen);
                    }
                } else {
                    if (Buttonlives.obj) {
                        Buttonlives.obj.HideLivesPage();
                        return;
                    }
                }
            }

            if (gameObject.transform.parent.transform.name == "settings_bg" && Farm_shop.PageNameis != "InGame") {
                Farm_shop.mee.CloseSettingsPage();
                return;
            }
            if (Farm_shop.PageNameis == "targetDisplay" && gameObject.transform.parent.transform.name == "BuyCoins") {

                BoosterPanel.obj.CloseBoostersUnlockPopup();

            }
            if ((Farm_shop.PageNameis == "BuyCoins") && gameObject.transform.parent.transform.name == "BuyCoins") {
                Farm_shop.mee.CloseStore();
                return;
            }

            if ((Farm_shop.PageNameis == "Garden_powerups") && gameObject.transform.parent.transform.name == "BuyCoins") {
                Farm_shop.mee.checkAllClearly();
            }
            if (gameObject.transform.parent.transform.name == ("InGame_conformation")) {
                Extrapack_btns.mee.CloseBoosterPopup();
            }
            // Closing the credits page goes back to the settings page and skips hiding the parent,
            // because CloseAboutPage handles the page itself.
            if (Farm_shop.PageNameis == "credits_page") {
                print("hello cyviza");
                Farm_shop.PageNameis = "settings_page";
                Farm_shop.mee.CloseAboutPage();
                return;
            }
            // Closing the daily challenge setup moves the new-user counter to 6.
            if (gameObject.transform.parent.transform.name == "dailyChallenge_setup") {
                Farm_shop.PageNameis = "LevelSelction";
                PlayerPrefs.SetInt(StoreManager.NewUSer_count, 6);
            }
            gameObject.transform.parent.gameObject.SetActive(false);
        }



		 // Pushes the pause button to z = −6 and runs the shared pause routine. If the game is
		 // still not paused afterwards, the character is also moved to x = −6.5.
		 if ((name == ("pause_btn")) && (!gameConfigs.ismoreGamesShowing))
		{
			
			transform.position  =	new Vector3(transform.position.x,transform.position.y,-6f);
            QuitIngame();
            if (!GameManager.gamePaused) {
                iTween.MoveTo(gm.HumanCharacter.gameObject, iTween.Hash("x", -6.5));
            }
		}
		
        if ((name == "powerup_Ok_btn") && (!gameConfigs.ismoreGamesShowing))
        {
            WinningConditions.obj.HandleCloseCurrentPopupEvent();
        }

        if ((name == "Ingame_Ok_btn") && (!gameConfigs.ismoreGamesShowing))
        {
            print(" buy coins "+gameObject);

            Extrapack_btns.mee.validateBuy();
            
        }
		
        // Both the gem and coin counters open the same store and set the page name to "BuyCoins".
        if ((name == "gem" || name == "coins")) {
            if (!gameConfigs.ismoreGamesShowing) {
                Farm_shop.PageNameis = "BuyCoins";
                Farm_shop.mee.OpenStore();
            }
        }

        print(Farm_shop.PageNameis + "  .........page name");
        // The sell_btn tag is shared by the power-up, collection and daily-challenge cards. The
        // current Farm_shop.PageNameis decides which handler runs.
        if (tag == "sell_btn")
        {
            print(Farm_shop.PageNameis + "page name");
            if ((Farm_shop.PageNameis == "Garden_powerups")) {
                // The index is parsed from the object name from position 15 on, minus one. For
                // example, if that part of the name is "4", IndexNumber becomes 3.
                IndexNumber = int.Parse(name.Substring(15)) - 1;
                // Substring(2, Length − 2) drops the first two characters of the cost label and
                // parses the rest as an integer. A label with anything other than digits after
                // those two characters throws FormatException.
                TotalGemstospend = int.Parse(Farm_shop.mee.powerupCost_status[IndexNumber].GetComponent<TextMesh>().text.Substring(2, Farm_shop.mee.powerupCost_status[IndexNumber].GetComponent<TextMesh>().text.Length - 2)); //  Value removing gem text
                print(TotalGemstospend + " : " + Farm_shop.PowerUp_cost[IndexNumber]);
                // The first branch applies when the player has enough gems and the power-up is not
                // yet marked locked: gems are taken and the count goes up by 2. The second applies
                // when it is marked locked and coins cover the coin cost: coins are taken and the
                // count goes up by 3. Anything else opens the store.
                if ((PlayerPrefs.GetInt(StoreManager.TotalGems) >= Farm_shop.PowerUp_cost[IndexNumber]) && PlayerPrefs.GetInt(StoreManager.powerUpsLocked[IndexNumber]) == 0) {
                    Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Powerup Unlocked!";
                    Farm_shop.mee.ConformationPopUp_powerups.SetActive(true);
                    BoosterPanel.obj.AddBoostersUnlockPopup();
                    PunchIt(Farm_shop.mee.ConformationPopUp_powerups);

                    GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite = Farm_shop.mee.powerupSprites[IndexNumber];
                    Farm_shop.mee.TakeGems(IndexNumber);
                    PlayerPrefs.SetInt(StoreManager.powerUpsCount[IndexNumber], PlayerPrefs.GetInt(StoreManager.powerUpsCount[IndexNumber])+2);
                    Farm_shop.mee.AvailablePower_count[IndexNumber].GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt(StoreManager.powerUpsCount[IndexNumber]);
                    print(PlayerPrefs.GetInt(StoreManager.KEY_COINS) + " >>   available coins:" + Farm_shop.PowerUp_Coins_cost[IndexNumber]);
                    // The claim button gets the lock material when coins can no longer pay and the
                    // power-up is marked locked. Otherwise it copies its parent's material.
                    if ((PlayerPrefs.GetInt(StoreManager.KEY_COINS) < Farm_shop.PowerUp_Coins_cost[IndexNumber]) && PlayerPrefs.GetInt(StoreManager.powerUpsLocked[IndexNumber]) > 0) {
                        Farm_shop.mee.PowerUp_claim_btns[IndexNumber].GetComponent<SpriteRenderer>().material = Farm_shop.mee.lockmaterial;
                    }else {
                        Farm_shop.mee.PowerUp_claim_btns[IndexNumber].GetComponent<SpriteRenderer>().material = Farm_shop.mee.PowerUp_claim_btns[IndexNumber].transform.parent.gameObject.GetComponent<SpriteRenderer>().material;
                    }
                }else if (PlayerPrefs.GetInt(StoreManager.powerUpsLocked[IndexNumber]) > 0 && PlayerPrefs.GetInt(StoreManager.KEY_COINS) >= Farm_shop.PowerUp_Coins_cost[IndexNumber]) {
                    Farm_shop.mee.ConformationPopUp_powerups.SetActive(true);
                    BoosterPanel.obj.AddBoostersUnlockPopup();
                    PunchIt(Farm_shop.mee.ConformationPopUp_powerups);
                    Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Purchase Successful!";
                    print("index number " + IndexNumber);
                    PlayerPrefs.SetInt(StoreManager.powerUpsCount[IndexNumber], PlayerPrefs.GetInt(StoreManager.powerUpsCount[IndexNumber]) + 3);
                    Farm_shop.mee.AvailablePower_count[IndexNumber].GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt(StoreManager.powerUpsCount[IndexNumber]);
                    StoreManager.RemoveCoins(Farm_shop.PowerUp_Coins_cost[IndexNumber]);
                    print(PlayerPrefs.GetInt(StoreManager.KEY_COINS) + " :check available coins :" + Farm_shop.PowerUp_Coins_cost[IndexNumber]);
                    if ((PlayerPrefs.GetInt(StoreManager.KEY_COINS) < Farm_shop.PowerUp_Coins_cost[IndexNumber])) {
                        Farm_shop.mee.PowerUp_claim_btns[IndexNumber].GetComponent<SpriteRenderer>().material = Farm_shop.mee.lockmaterial;
                    }
                    // Each coin purchase lowers the garden notification counter by one, and the
                    // badge is hidden once it reaches 0 or below.
                    Farm_shop.gardenNotifyCounter -= 1;
                    Farm_shop.mee.Garden_notify_num.GetComponent<TextMesh>().text = "" + Farm_shop.gardenNotifyCounter;
                    if (Farm_shop.gardenNotifyCounter <= 0)
                        Farm_shop.mee.Garden_notify_num.gameObject.SetActive(false);
                    Farm_shop.mee.checkAllClearly();
                }else {
                    print("take to store page no gems");
                    Farm_shop.mee.OpenStore();
                }

            }else if (Farm_shop.PageNameis == "Shop_collections") {
                Debug.Log(name.Substring(8));
                // The collection index is the name from position 8 on, minus one.
                IndexNumber = int.Parse(name.Substring(8)) - 1;
                // The label " Claim" has a leading space and must match exactly. The gem reward is
                // the stored target progress divided by Targettoreach. For example, 1500 / 500 = 3
                // gives "earned 3 Gems", while a ratio of 1 or less always shows "1 Gem".
                if (Farm_shop.mee.StatusTexts[IndexNumber].GetComponent<TextMesh>().text == " Claim") {
                    float items = float.Parse(PlayerPrefs.GetString(StoreManager.FarmTargets[IndexNumber]));
                    float itemsPerGem = int.Parse(Farm_shop.Targettoreach);
                    Debug.Log(" Gems while claiming  " + items + " / " + itemsPerGem + " = " + items / itemsPerGem);
                    if ((float.Parse(PlayerPrefs.GetString(StoreManager.FarmTargets[IndexNumber])) / int.Parse(Farm_shop.Targettoreach)) <= 1)
                        Farm_shop.mee.PopUpText.GetComponent<TextMesh>().text = "Yay! You earned 1 Gem";
                    else
                    Farm_shop.mee.PopUpText.GetComponent<TextMesh>().text = "Yay! You earned " + Mathf.Round(float.Parse(PlayerPrefs.GetString(StoreManager.FarmTargets[IndexNumber])) / int.Parse(Farm_shop.Targettoreach)) + " Gems";
                    Farm_shop.mee.ConformationPopUp.SetActive(true);
                    PunchIt(Farm_shop.mee.ConformationPopUp);
                }else {
                    // Otherwise the label holds a coin price after two leading characters. It is
                    // parsed into TotalCoinstospend, and the reward shown is the same
                    // progress-to-target ratio, not rounded here.
                    TotalCoinstospend = int.Parse(Farm_shop.mee.StatusTexts[IndexNumber].GetComponent<TextMesh>().text.Substring(2, Farm_shop.mee.StatusTexts[IndexNumber].GetComponent<TextMesh>().text.Length - 2)); //  Value removing gem text
                    if (PlayerPrefs.GetInt(StoreManager.KEY_COINS) >= TotalCoinstospend) {
                        Farm_shop.mee.ConformationPopUp.SetActive(true);
                        PunchIt(Farm_shop.mee.ConformationPopUp);
                        Farm_shop.mee.PopUpText.GetComponent<TextMesh>().text = "Claim reward of " + (float.Parse(PlayerPrefs.GetString(StoreManager.FarmTargets[IndexNumber])) / int.Parse(Farm_shop.Targettoreach))        + " Gems now \n with " + TotalCoinstospend + " Coins";
                    }else {
                        print("Take to store ");
                        Farm_shop.mee.OpenStore();
                    }
                }
                // For a new-user count of exactly 3, the "popup2" guide is hidden if it exists in
                // the scene.
                if (PlayerPrefs.GetInt(StoreManager.NewUSer_count) == 3) {
                    GameObject powup_NewSu = GameObject.Find("popup2");
                    if (powup_NewSu)
                        powup_NewSu.SetActive(false);
                }
            } else if (Farm_shop.PageNameis == "Daily_challenge") {
                Farm_shop.mee.ConformationPopUp_powerups.SetActive(true);
                BoosterPanel.obj.AddBoostersUnlockPopup();
                PunchIt(Farm_shop.mee.ConformationPopUp_powerups);
                // The stored task number picks the goal. Task 0 asks for 10 gifted lives, tasks 1
                // and 4 for 500 collected items, task 2 for 30 unlocked levels, and task 3 for 5
                // uses. Progress is read from reward_DC at the task index. On completion the
                // reward is given and progress reset, and the next task is assigned 10 s later.
                switch (PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)) {
                    case 0:
                    print("**********dont forget while giving lifes to  check prfs " + Farm_shop.SendLives_task);
                        // Remaining lives to gift; for example, 7 gifted gives 10 − 7 = 3.
                        dc = 10 - Farm_shop.SendLives_task;
                        if (Farm_shop.SendLives_task < 10) {
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Gift " + dc + " Lives to claim your reward";
                        }else {
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Yay! You won 5 Gems";
                            Farm_shop.SendLives_task = 0;
                            PlayerPrefs.SetInt(StoreManager.LifesTask, 0);
                            StoreManager.AddGems(5);
                            Invoke("GiveNewtask",10.0f);
                        }
                        GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite = Farm_shop.mee.powerupSprites[11];
                    break;
                    case 1:
                        Debug.Log(" collected things " + PlayerPrefs.GetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)]));
                        dc = 500 - PlayerPrefs.GetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)]);
                        // A negative remainder is clamped to 0. The Daily_challenege pref is then
                        // set to 2, which makes later Daily_challenge clicks show the "completed"
                        // message.
                        if (dc <= 0) {
                            dc = 0;
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Cheers! Your lives are refilled";
                            CountTimer.Instance.AddLives(CountTimer.MaxLives);
                            PlayerPrefs.SetInt(StoreManager.Daily_challenege, 2);
                            PlayerPrefs.SetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)], 0);
                            Invoke("GiveNewtask",10.0f);
                        }else {
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Collect " + dc + " Carrots to claim your reward";
                        }
                        GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite = Farm_shop.mee.powerupSprites[10];
                    break;
                    case 2:
                    print("**********dont forget while giving unlocking  check prfs");
                        dc = 30 - PlayerPrefs.GetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)]);
                        if (dc <= 0) {
                            dc = 0;
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Congrats! Here's your reward of 1000 Coins";
                            StoreManager.AddCoins(1000);
                            PlayerPrefs.SetInt(StoreManager.Daily_challenege, 2);
                            PlayerPrefs.SetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)], 0);
                            Invoke("GiveNewtask", 10.0f);
                        }else {
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Unlock " + dc + " Levels";
                        }
                        GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite = Farm_shop.mee.powerupSprites[9];
                    break;
                    case 3:
                        dc = 5 - PlayerPrefs.GetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)]);
                        if (dc <= 0) {
                            dc = 0;
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Excellent! Here's your reward of 5 Gems";
                            StoreManager.AddGems(5);
                            PlayerPrefs.SetInt(StoreManager.Daily_challenege, 2);
                            PlayerPrefs.SetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)], 0);
                            Invoke("GiveNewtask", 10.0f);
                        }else {
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Use " + dc + " Diggers to claim your reward";
                        }
                        GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite = Farm_shop.mee.powerupSprites[11];
                    break;
                    case 4:
                        dc = 500 - PlayerPrefs.GetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)]);
                        if (dc <= 0) {
                            dc = 0;
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Congrats! Your Lives are refilled!";
                            CountTimer.Instance.AddLives(CountTimer.MaxLives);
                            PlayerPrefs.SetInt(StoreManager.Daily_challenege, 2);
                            PlayerPrefs.SetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)], 0);
                            Invoke("GiveNewtask", 10.0f);
                        }else {
                            Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "" + dc + " Waterdrops left to claim reward";
                        }
                        GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite = Farm_shop.mee.powerupSprites[10];
                    break;
                }
                
            }

        }

         // Confirms the last sell_btn choice using the static IndexNumber. On a collection showing
         // " Claim" it gives gems. If the price is affordable, it removes the coins parsed from
         // the label and gives gems. A finished daily challenge hides its page, and the booster
         // popup returns to level selection. The unlock popup is closed in every case.
         if ((name == "farmShop_Ok_btn") && (!gameConfigs.ismoreGamesShowing)) {
             print(PlayerPrefs.GetInt(StoreManager.Daily_challenege) + " :: " + Farm_shop.PageNameis);
             if (Farm_shop.mee.StatusTexts[IndexNumber].GetComponent<TextMesh>().text == " Claim" && Farm_shop.PageNameis == "Shop_collections") {
                Farm_shop.mee.GiveGems(IndexNumber);
            }
            else if (PlayerPrefs.GetInt(StoreManager.KEY_COINS) >= TotalCoinstospend && Farm_shop.PageNameis == "Shop_collections") {
                print("remove coins " + Farm_shop.mee.StatusTexts[IndexNumber].GetComponent<TextMesh>().text.Substring(2, Farm_shop.mee.StatusTexts[IndexNumber].GetComponent<TextMesh>().text.Length - 2));
                StoreManager.RemoveCoins(int.Parse(Farm_shop.mee.StatusTexts[IndexNumber].GetComponent<TextMesh>().text.Substring(2, Farm_shop.mee.StatusTexts[IndexNumber].GetComponent<TextMesh>().text.Length - 2)));
                Farm_shop.mee.GiveGems(IndexNumber);
            }else if (PlayerPrefs.GetInt(StoreManager.Daily_challenege) >= 2 && Farm_shop.PageNameis == "Daily_challenge") {
                // Puts the popup text and icon back to the positions used by the normal power-up
                // popup, undoing the move made for the "completed" message.
                Farm_shop.mee.PopUpText_powerups.transform.localPosition = new Vector3(Farm_shop.mee.PopUpText_powerups.transform.localPosition.x, -1.44f, Farm_shop.mee.PopUpText_powerups.transform.localPosition.z);
                GameObject.Find("powerup_i").gameObject.transform.localPosition = new Vector3(0.1953926f, 0.1706626f, -1.031191f);
                Farm_shop.mee.Daily_challenge_bg.gameObject.SetActive(false);
                 Farm_shop.mee.dailychallenge_notify_num.gameObject.SetActive(false);
                
            } else if (Farm_shop.PageNameis == "pregame_booster_PopUp") {
                Farm_shop.PageNameis = "LevelSelction";
            }
            BoosterPanel.obj.CloseBoostersUnlockPopup();
        }
        // Flips the tapped note card 180° about y over 0.5 s. A previously flipped card (y above
        // 170°) is flipped a further 180° first, then this card becomes the remembered one.
        if ((tag == "powerup_note") && (!gameConfigs.ismoreGamesShowing)) {
            if (prevesgameObject != null) {
                print(this + " power info " + prevesgameObject.transform.eulerAngles.y);
                if (prevesgameObject.transform.eulerAngles.y > 170) {
                    LeanTween.rotate(prevesgameObject.gameObject, new Vector3(0, prevesgameObject.gameObject.transform.eulerAngles.y + 180, 0), 0.5f);
                }
            }
            LeanTween.rotate(gameObject, new Vector3(0, gameObject.transform.eulerAngles.y + 180, 0), 0.5f);
            prevesgameObject = gameObject;
        }

        if ((gameObject.name == "promocode") && (!gameConfigs.ismoreGamesShowing)) {
            gameConfigs.mee.usePromoCode("Enter Promo Code to Get 275 Coins Free, worth $9.99","PROMO2015");

        }

        // When the player is not signed in, the two flags record that the leaderboard, not
        // achievements, was requested. Authentication then starts; a signed-in player sees the
        // leaderboard at once.
        if (gameObject.name == "leaderBoard" && (!gameConfigs.ismoreGamesShowing)) {
            if (!PlayGameServices.isSignedIn()) {
                GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
                GameConfigs2015.ShowAchievementsOnSignIn = false;
                PlayGameServices.authenticate();
            }else {
                PlayGameServices.showLeaderboard(GSConfig.LB_1);
            }
        }
        if (gameObject.name == "Achievementss" && (!gameConfigs.ismoreGamesShowing)) {
            if (!PlayGameServices.isSignedIn()) {
                GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
                GameConfigs2015.ShowAchievementsOnSignIn = true;
                PlayGameServices.authenticate();
            }else {
                PlayGameServices.showAchievements();
            }
        }


        // Starts Play Games authentication if needed; an already signed-in player goes straight to
        // level selection through the Loading scene.
        if (gameObject.name == "g+_play" && (!gameConfigs.ismoreGamesShowing)) {
			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate();
			}else {
				Farm_shop.PageNameis = "LevelSelction";
				Application.LoadLevel("Loading");
				loading.levelname = "farm_levelselection";
			}
        }

		// Without a Facebook login the player stays on the menu and the login starts. Once logged
		// in, the click loads level selection.
		if (gameObject.name == "fb_play" && (!gameConfigs.ismoreGamesShowing)) {
			Farm_shop.PageNameis = "farm_menu";
			Debug.Log( Farm_shop.PageNameis );
			if(!FB.IsLoggedIn)
			{
				FBLoginButton.Obj.FacebookLogin();
			}
			else
			{
				Farm_shop.PageNameis = "LevelSelction";
				Application.LoadLevel("Loading");
				loading.levelname = "farm_levelselection";
			}
		}
        // Each open adds the help popup to the back-button stack and subscribes CloseHelp to the
        // close event. CloseHelp unsubscribes it, so the back button and the close button end help
        // the same way.
        if (name == "help_btn" && (!gameConfigs.ismoreGamesShowing)){
            Farm_shop.PageNameis = "helppopUp";
            if (pagetoOpen != null) {
                pagetoOpen.SetActive(true);
                PunchIt(pagetoOpen);
            }else {
                Farm_shop.mee.Help_popUp.SetActive(true);
                PunchIt(Farm_shop.mee.Help_popUp);
            }
            prehelpCount = 0;
            BackButton.Instance.Add(Farm_shop.mee.Help_popUp);
            BackButton.CloseCurrentPopupEvent += CloseHelp;
            print("help count " + prehelpCount);
        }
        if (name == "Challenge_btn" && (!gameConfigs.ismoreGamesShowing)) {
            Farm_shop.mee.openDailyChallenge();
        }

        // Each click moves one page forward. At 4 the label becomes "OK", and at 5 help closes.
        // Otherwise page count − 1 is hidden and page count is shown; for example, count 1 hides
        // page 0 and shows page 1.
        if (name == "HNext" && Farm_shop.PageNameis == "helppopUp" && (!gameConfigs.ismoreGamesShowing)){
            GetComponent<TextMesh>().text = "Next";
            prehelpCount += 1;
            if (prehelpCount == 4)
            {
                GetComponent<TextMesh>().text = "OK";
            }
            print("help count " + prehelpCount);
            if (prehelpCount == 5)
            {
                CloseHelp();
            }else {
                Farm_shop.mee.farmHelpBg[prehelpCount - 1].gameObject.SetActive(false);
                Farm_shop.mee.farmHelpBg[prehelpCount].gameObject.SetActive(true);
            }
        }
        // The info popup hides itself 4 s later through the hideInfo Invoke.
        if (name == "info" && (!gameConfigs.ismoreGamesShowing)) {
            Farm_shop.mee.Info_popUp.SetActive(true);
            PunchIt(Farm_shop.mee.Info_popUp.gameObject);
            Invoke("hideInfo", 4.0f);
        }
        if (tag == "prebooster" && (!gameConfigs.ismoreGamesShowing)) {
            // The booster index is the single character at position 12 of the name, minus one. If
            // that booster's unlocked pref is below 1, the panel shows the level that unlocks it.
            DallelixBooster = int.Parse(name.Substring(12, 1)) - 1;
            Debug.Log(DallelixBooster + "Selected booster : " + PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[DallelixBooster]));
            if (PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[DallelixBooster]) < 1) {
                BoosterPanel.obj.showUnlockLevel(DallelixBooster);
            }
        }
    }

    void hideInfo() {
        Farm_shop.mee.Info_popUp.SetActive(false);
    }

    /// <summary>
    /// Waits 1 s, then flips each coin text's parent 180° over 0.5 s. After 2 s more it hides this
    /// object's grandparent and shows the level-complete popup.
    /// </summary>
    IEnumerator callAllObjs() {
        yield return new WaitForSeconds(1.0f);
        for (var k = 0; k < WinningConditions.obj.CoinsTxt.Length; k++) {
            LeanTween.rotate(WinningConditions.obj.CoinsTxt[k].gameObject.transform.parent.gameObject, new Vector3(0, 180, 0), 0.5f);
        }
        yield return new WaitForSeconds(2);

        gameObject.transform.parent.parent.gameObject.SetActive(false);
        print("calling completeee");
        WinningConditions.obj.ShowLevelCompletePopUp();
    }
    void QuitGame() {
        Application.Quit();
    }
	
	/// <summary>
	/// Shared pop animation for opened pages. The default punch is (0.3, 0.4, 1), and lesspunch
	/// uses the smaller (0.1, 0.1, 1), both over 0.6 s.
	/// </summary>
	public void PunchIt(GameObject target,bool lesspunch = false) {
        if (lesspunch) {
            iTween.PunchScale(target.gameObject, new Vector3(0.1f, 0.1f, 1), 0.6f);
        }else {
            iTween.PunchScale(target.gameObject, new Vector3(0.3f, 0.4f, 1), 0.6f);
        }
	}
	
	/// <summary>
	/// Entry point for every click. If the parser's CanClick flag is false, the click is ignored.
	/// Otherwise the parser's RestrictButtonClick coroutine starts on the parser's own object, so
	/// it keeps running even if this button is deactivated.
	/// </summary>
	void OnMouseDown() {
        if (!MironoLevelParserXML.CanClick) {
            return;
        }
        MironoLevelParserXML.mee.StartCoroutine(MironoLevelParserXML.mee.RestrictButtonClick());
        if (animRequired) {
            if (lessanimRequired) {
                iTween.PunchScale(gameObject.gameObject, new Vector3(0.1f, 0.1f, 1), 0.6f);
            }else {
                iTween.PunchScale(gameObject.gameObject, new Vector3(0.3f, 0.4f, 1), 0.6f);
            }

        }
        if (farm_levelSelection.GameFx_sound) {
            MyAudioSource.clip = AllGameSounds.mee.ButtonSound;
            MyAudioSource.Play();
        }
        // "Doors" is looked up on each click. The 0.57 s delay applies only if the doors exist and
        // this button requests them.
        doorObj = GameObject.Find("Doors");
        if (doorObj && shutterRequired) {
            if ((SliderControlHorizontal.mee)) {
                SliderControlHorizontal.mee.HideMe();
            }
            doorObj.GetComponent<Doors_dallelix>().CloseDoors();
            // callfunction is scheduled with Invoke by its string name, so renaming that method
            // silently stops every delayed button action.
            Invoke("callfunction", .57f);
        }else {
            Invoke("callfunction", .2f);
        }
        // These settings toggles run at once rather than after the delay. Each button calls the
        // opposite action: clicking Sound_On turns sound off.
        if ((gameObject.name) == "FBpopup_close" && (!gameConfigs.ismoreGamesShowing)) {
            PopUpNavigator.obj.CloseBeatPopup();
        }
        if ((gameObject.name) == "Sound_On" && (!gameConfigs.ismoreGamesShowing)) {
            TargetBoard.obj.SoundOff();
        }
        if ((gameObject.name) == "Sound_Off" && (!gameConfigs.ismoreGamesShowing)) {
            TargetBoard.obj.SoundOn();
        }
        if ((gameObject.name) == "Music_On" && (!gameConfigs.ismoreGamesShowing)) {
            TargetBoard.obj.MusicOff();
        }
        if ((gameObject.name) == "Music_Off" && (!gameConfigs.ismoreGamesShowing)) {
            TargetBoard.obj.MusicOn();
        }
        if ((gameObject.name) == "Notification_off") {
            TargetBoard.obj.Notific_On();
        }
        if ((gameObject.name) == "Notification_on") {
            TargetBoard.obj.Notific_Off();
        }
        if ((gameObject.name) == "Hint_off") {
            TargetBoard.obj.HintOn();
        }
        if ((gameObject.name) == "Hint_on") {
            TargetBoard.obj.HintsOff();
        }
        // The lives button opens the buy-lives confirmation and the lives page at once, with no
        // ismoreGamesShowing check.
        if ((gameObject.name) == "lifes") {
            Debug.Log("-- onmouse lilfes");
            Farm_shop.mee.ConformationPopUp_Buylifes.SetActive(true);
            Buttonlives.obj.ShowLifepage();
        }
    }
    void Update() {

    }
    /// <summary>
    /// Static, so other code can pause without an instance. It sets animation state 1, moves the
    /// character to x = 1.7 and toggles pause. If the game ends up unpaused, it moves the character
    /// to x = −8.5.
    /// </summary>
    public static void QuitIngame() {
        gm.HumanCharacter.GetComponent<Animator>().SetInteger("char_anim", 1);
        Debug.Log("escape a");
        iTween.MoveTo(gm.HumanCharacter.gameObject, iTween.Hash("x", 1.7));
        GameManager.mee.CheckPause();
        if (!GameManager.gamePaused) {
            iTween.MoveTo(gm.HumanCharacter.gameObject, iTween.Hash("x", -8.5));
        }
    }

    /// <summary>
    /// Resumes from the quit prompt. It sets animation state 6, moves and scales the character back
    /// to its play pose, and toggles pause. It shrinks the quit board over 0.5 s, and disablethings
    /// hides it 0.6 s later.
    /// </summary>
    public void QuitIngame_NO() {
        gm.HumanCharacter.GetComponent<Animator>().SetInteger("char_anim", 6);
        Debug.Log("pasue quitt " + GameManager.Ispause);
       
        iTween.MoveTo(gm.HumanCharacter.gameObject, iTween.Hash("x", -0.34, "y", -15f, "z", 27));
				
        iTween.ScaleTo(gm.HumanCharacter.gameObject, iTween.Hash("x", 65, "y", 65, "z", 65));
        GameManager.mee.CheckPause();
				    
		iTween.ScaleTo(PopUpNavigator.mee.quitboard.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f));
        Invoke("disablethings", 0.6f);
		   
		
    }

    /// <summary>
    /// Runs only while the help popup is the back button's current popup, so extra calls from the
    /// event or the close button do nothing. It hides help pages 1 to 4 and shows page 0, so the
    /// next open starts at the first page.
    /// </summary>
    public void CloseHelp() {
        if (BackButton.CurrentPopup != Farm_shop.mee.Help_popUp) {
            return;
        }
        Farm_shop.mee.Help_popUp.SetActive(false);
        Farm_shop.mee.farmHelpBg[4].gameObject.SetActive(false);
        Farm_shop.mee.farmHelpBg[3].gameObject.SetActive(false);
        Farm_shop.mee.farmHelpBg[2].gameObject.SetActive(false);
        Farm_shop.mee.farmHelpBg[1].gameObject.SetActive(false);
        Farm_shop.mee.farmHelpBg[0].gameObject.SetActive(true);

        // The popup is removed from the back-button stack and the handler added by help_btn is
        // unsubscribed, so repeated help opens do not pile up handlers.
        BackButton.Instance.Remove();
        BackButton.CloseCurrentPopupEvent -= CloseHelp;
    }
}
