// Scene builders: the popups of the menu and the map ("All_Popups") and the target board.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Popup pages are built with false as Wire.Obj's third argument and get a SpriteRenderer; a
	/// null close name skips the close button, otherwise the default is Shop_close_btn.
	/// </summary>
	static GameObject Page(string name, Transform parent, string closeButton = "Shop_close_btn")
	{
		GameObject page = Wire.Obj(name, parent, false);
		page.AddComponent<SpriteRenderer>();
		if (closeButton != null) Button(closeButton, page.transform);
		return page;
	}

	static TextMesh Label(string name, Transform parent) { return Wire.Text(name, parent); }

	/// <summary>
	/// Builds the shared popup set and returns the shop so callers can reach its settings page and
	/// daily-challenge holder.
	/// </summary>
	static Farm_shop AllPopups(Transform scene)
	{
		GameObject root = Wire.Obj("All_Popups", scene);
		Transform r = root.transform;
		Farm_shop shop = root.AddComponent<Farm_shop>();

		shop.BuyCoinsPage = Page("BuyCoins", r);
		// Seven buy buttons, Buy1 to Buy7, plus the BuyCoins script on the page.
		for (int i = 1; i <= 7; i++) Button("Buy" + i, shop.BuyCoinsPage.transform);
		Wire.Add<BuyCoins>(shop.BuyCoinsPage);

		shop.SettingsPage = Page("settings_bg", r);
		// These names must match the Find calls in TargetBoardFor; renaming one makes Find return
		// null and the .gameObject access there throws.
		foreach (string s in new[] { "Sound_On", "Sound_Off", "Music_On", "Music_Off", "Notification_on", "Notification_off", "Hint_on", "Hint_off", "promocode" })
			Button(s, shop.SettingsPage.transform);
		shop.AboutPage = Page("About_bg", r);
		shop.MoregamesPage = Page("MoreGames_bg", r, "download_close");
		Wire.Obj("MoreGamesList", shop.MoregamesPage.transform).AddComponent<MoreGamesList>();
		Button("dld_btn", shop.MoregamesPage.transform);

		shop.ConformationPopUp_powerups = Page("Conformation_powerups", r, null);
		Wire.Obj("powerup_i", shop.ConformationPopUp_powerups.transform).AddComponent<SpriteRenderer>();
		shop.PopUpText_powerups = Label("PopUpText_powerups", shop.ConformationPopUp_powerups.transform).gameObject;
		Button("farmShop_Ok_btn", shop.ConformationPopUp_powerups.transform);
		shop.ConformationPopUp = Page("Conformation_collections", r, null);
		shop.PopUpText = Label("PopUpText", shop.ConformationPopUp.transform).gameObject;
		// Both confirmation pages hold a button named farmShop_Ok_btn, each under its own parent.
		Button("farmShop_Ok_btn", shop.ConformationPopUp.transform);

		shop.ConformationPopUp_Buylifes = Page("Conformation_BuyLives", r);
		// The lives page has two refill buttons, a direct buy and one under VideoAd, plus an
		// ask-friends Facebook button and Buttonfbasklives.
		Wire.Obj("Buy", shop.ConformationPopUp_Buylifes.transform).AddComponent<BoxCollider>().gameObject.AddComponent<RefillLives>();
		GameObject video = Wire.Obj("VideoAd", shop.ConformationPopUp_Buylifes.transform);
		video.AddComponent<SpriteRenderer>();
		Wire.Obj("VideoAdd_buy", video.transform).AddComponent<BoxCollider>().gameObject.AddComponent<RefillLives>();
		Label("Timer", shop.ConformationPopUp_Buylifes.transform);
		FacebookButton("GetLives", shop.ConformationPopUp_Buylifes.transform, f => { f.IsAskForLives = true; f.ShouldBeActive = true; });
		Wire.Obj("fb_ask_lives", shop.ConformationPopUp_Buylifes.transform).AddComponent<BoxCollider>().gameObject.AddComponent<Buttonfbasklives>();

		shop.Help_holder = Wire.Obj("Help_holder", r, false);
		shop.Help_Board = Wire.Obj("Help_Board", shop.Help_holder.transform);
		shop.help_okbtn = Button("OkBtn_hide", shop.Help_holder.transform);
		shop.Help_popUp = Page("help_01", r);
		// The Next label gets a collider and onMouseDownFun, so it taps like a button.
		Label("HNext", shop.Help_popUp.transform).gameObject.AddComponent<BoxCollider>().gameObject.AddComponent<onMouseDownFun>();

		shop.dailyChallengeHolder = Page("DailyChallengeMap", r, "dc_close_btn");
		shop.Daily_challenge_bg = Page("dailyChallenge_setup", r);
		shop.dailyTaskTxt = Label("dailyTaskTxt", shop.Daily_challenge_bg.transform);
		shop.dailyRewardTxt = Label("dailyRewardTxt", shop.Daily_challenge_bg.transform);
		// Claim and sell buttons carry the "sell_btn" tag, here and on the collect and garden
		// power-up buttons below.
		Button("claim_task", shop.Daily_challenge_bg.transform).tag = "sell_btn";
		shop.DailyChallenge_btn = Button("Daily_challenge", r);
		shop.Inventory_btn = Button("Shop_collections", r);
		foreach (string b in new[] { "Challenge_btn", "coins", "settings_btn", "help_btn", "credits", "mg_btn" })
			Button(b, r);

		shop.Shop_collections_bg = Page("Shop_setup", r);
		shop.StatusTexts = new GameObject[9];
		// Nine collect buttons, collect_1 to collect_9, each with a matching status label stored
		// at index i.
		for (int i = 0; i < 9; i++)
		{
			Button("collect_" + (i + 1), shop.Shop_collections_bg.transform).tag = "sell_btn";
			shop.StatusTexts[i] = Label("status" + (i + 1), shop.Shop_collections_bg.transform).gameObject;
		}
		Button("Garden_powerups", shop.Shop_collections_bg.transform);
		shop.facebook_Lock = Wire.Obj("facebook_Lock", shop.Shop_collections_bg.transform);
		Button("Nothanks_btn", shop.facebook_Lock.transform);

		shop.garden_powerups_bg = Page("garden_powerup_setup", r);
		shop.PowerUp_claim_btns = new GameObject[8];
		// Eight claim buttons, Garden_powerup_1 to _8, each tagged and given a SpriteRenderer.
		for (int i = 0; i < 8; i++)
		{
			shop.PowerUp_claim_btns[i] = Button("Garden_powerup_" + (i + 1), shop.garden_powerups_bg.transform);
			shop.PowerUp_claim_btns[i].tag = "sell_btn";
			shop.PowerUp_claim_btns[i].AddComponent<SpriteRenderer>();
		}
		Button("Shop_collections1", shop.garden_powerups_bg.transform);
		// Filled last, after every field above has been set.
		Wire.Fill(shop);
		return shop;
	}

	/// <summary>
	/// The target board and its boosters. Where the popups are (settings given): the booster panel,
	/// awake from the start, and the settings switches, which live on the settings page.
	/// </summary>
	static TargetBoard TargetBoardFor(Transform scene, GameObject settings = null)
	{
		TargetBoard tb = Wire.Obj("TargetBoard", scene).AddComponent<TargetBoard>();
		tb.board = Wire.Obj("target_board", tb.transform, false);
		Transform b = tb.board.transform;
		PreGameBoard pre = Wire.Obj("PreGameBoard", b).AddComponent<PreGameBoard>();
		tb.preGameBoard = pre;
		// The pre-game board has two buttons, Play and a Facebook connect button set to show
		// friends once logged in.
		pre.Buttons = new[] { Button("TR_Play", b), FacebookButton("FBConnect", b, f => f.ShowFriendsOnLoggedIn = true).gameObject };
		pre.CloseButton = Button("TR_Close", b);
		pre.Boosters = new GameObject[4];
		tb.BoostersHave = new TextMesh[4];
		tb.BoosterPlus = new GameObject[4];
		tb.boosterLocks = new GameObject[4];
		GameObject[] ticks = new GameObject[4];
		// Four boosters, ColorBooster1 to 4, each tagged "prebooster" with a plus button, a count
		// text, a lock and a tick built with false as the third argument; the parts go into
		// parallel arrays at index i.
		for (int i = 0; i < 4; i++)
		{
			GameObject booster = pre.Boosters[i] = Button("ColorBooster" + (i + 1), b);
			booster.tag = "prebooster";
			tb.BoosterPlus[i] = Button("Plus", booster.transform);
			// The count text is a TextMesh added to a button, so the Contains object also takes
			// taps.
			tb.BoostersHave[i] = Button("Contains", booster.transform).AddComponent<TextMesh>();
			tb.boosterLocks[i] = Wire.Obj("lock", booster.transform);
			ticks[i] = Wire.Obj("tick", booster.transform, false);
		}
		// The four ticks go to separate fields in booster order.
		tb.rt1 = ticks[0]; tb.rt2 = ticks[1]; tb.rt3 = ticks[2]; tb.rt4 = ticks[3];
		GameObject holder = Runtime.Prefab(Wire.Obj("textHolder"));
		holder.AddComponent<TextMesh>();
		pre.textHolder = holder;
		// Marks these five pre-game arrays under "PreGameBoard." keys, the same prefix as their
		// size entries in Sizes.
		foreach (string f in new[] { "pregame_pieces", "pregame_Tresures", "pregame_CharPiece", "pregame_panels", "pregame_cyvizaPieces" })
			Wire.Prefabs.Add("PreGameBoard." + f);
		Wire.Fill(pre);

		// Only the menu and the map pass a settings page; in InGame no BoosterPanel is built here
		// and the sound, music, notification and hint fields stay unset.
		if (settings != null)
		{
			GameObject panel = Wire.Obj("BoosterPanel", tb.transform);
			BoosterPanel bp = panel.AddComponent<BoosterPanel>();
			bp.closebtn = Button("BPClose", panel.transform);
			Button("BOOSTER_BUY", panel.transform);
			Wire.Fill(bp);
			Transform s = settings.transform;
			tb.Sound_On = s.Find("Sound_On").gameObject; tb.Sound_Off = s.Find("Sound_Off").gameObject;
			tb.Music_On = s.Find("Music_On").gameObject; tb.Music_Off = s.Find("Music_Off").gameObject;
			tb.Notification_on = s.Find("Notification_on").gameObject; tb.Notification_off = s.Find("Notification_off").gameObject;
			tb.Hint_on = s.Find("Hint_on").gameObject; tb.Hint_off = s.Find("Hint_off").gameObject;
		}
		// The free-game page sits on the target board with a claim button, a download button and a
		// DownloadFreeGame image.
		tb.freeGamePage = Page("download_page", tb.transform, "download_close");
		tb.claimBtn = Button("ClaimReward", tb.freeGamePage.transform);
		tb.downloadBtn = Button("DownlaodNewGame", tb.freeGamePage.transform);
		Wire.Obj("free_game_image", tb.freeGamePage.transform).AddComponent<MeshRenderer>().gameObject.AddComponent<DownloadFreeGame>();
		tb.SPIN_WHEEL = SpinWheel(tb.transform);
		// The target board is filled last, after the spin wheel is attached.
		Wire.Fill(tb);
		return tb;
	}

	/// <summary>The spin wheel: Dailynew on the wheel's root hides it at first and resets spins daily.</summary>
	static GameObject SpinWheel(Transform parent)
	{
		GameObject wheel = Wire.Obj("SPIN_WHEEL", parent);
		// maintime is 24, as on the daily-challenge timer on the map.
		wheel.AddComponent<Dailynew>().maintime = 24;
		Spinit spin = Wire.Obj("spin_btn", wheel.transform).AddComponent<Spinit>();
		spin.gameObject.AddComponent<BoxCollider>();
		spin.spinpopup = Wire.Obj("spinpopup", wheel.transform);
		spin.spinbetmoneygui = Label("spinbetmoney", wheel.transform);
		spin.luckynumgui = Label("luckynum", wheel.transform);
		// Plus, minus and close each get a collider and their own script, separate from
		// onMouseDownFun.
		Wire.Obj("Buttonplus", wheel.transform).AddComponent<BoxCollider>().gameObject.AddComponent<Buttonplus>();
		Wire.Obj("Buttonminus", wheel.transform).AddComponent<BoxCollider>().gameObject.AddComponent<Buttonminus>();
		Wire.Obj("spin_close", wheel.transform).AddComponent<BoxCollider>().gameObject.AddComponent<Closeit>();
		return wheel;
	}
}
