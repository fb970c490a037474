/*
 * Opens the level map in a fresh game and checks its tiles, scrolling, level boards, pre-game
 * boosters, shops, lives, spin wheel, daily challenge, challenge map, garden, settings, help and
 * more-games page. Each test sets PlayerPrefs such as progress, stars, coins, gems and lives,
 * either before OpenMap or between taps. It then taps objects by name and reads back TextMesh
 * texts, active flags and PlayerPrefs. Coins start at 50 here, as the coins_txt check and the 50 +
 * 1000 and 50 + 500 sums show. Some tests reach private fields through reflection or switch
 * statics, and the ones using environment variables or a local server undo them around their use.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The level map and its popups.</summary>
public class MapTests : GameTest
{
	[Fact]
	public void MapNumbersTilesLocksByProgressShowsStarsAndUnlocksBoosters()
	{
		StartGame("gameConfigsDllJar");
		// Nine levels are open. The stars string "3210" holds one digit per level, giving 3, 2, 1
		// and 0 stars to levels 1 to 4.
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 9);
		PlayerPrefs.SetString(StoreManager.levelstarsStr, "3210");
		PlayerPrefs.SetInt(StoreManager.TotalGems, 7);
		OpenMap(false);
		Assert.NotNull(GameObject.Find("Level" + LcontrollerNew.totallevels));
		Assert.Equal("Unlock", Find("Level9").GetComponent<MeshRenderer>().material.name);
		Assert.Equal("Lock", Find("Level10").GetComponent<MeshRenderer>().material.name);
		// Lists activeSelf for every child transform named Star…, inactive ones included, so each
		// level's stars read as one pattern.
		bool[] Stars(int level) { return Find("Level" + level).GetComponentsInChildren<Transform>(true).Where(t => t.name.StartsWith("Star")).Select(t => t.gameObject.activeSelf).ToArray(); }
		Assert.Equal(new[] { true, true, true }, Stars(1));
		Assert.Equal(new[] { true, true, false }, Stars(2));
		Assert.Equal(new[] { true, false, false }, Stars(3));
		Assert.Equal(new[] { false, false, false }, Stars(4));
		Assert.Equal(Find("Level9").transform.position.x, Find("MovingIcon").transform.position.x, 2);
		Assert.Equal("50", Text("coins_txt"));
		Assert.Equal("7", Text("gems_txt"));
		// At the start the lives text has a leading space (" L: 5"); the spin test later reads "L:
		// 8" without one.
		Assert.Equal(" L: 5", Text("lifes_txt"));
		Assert.False(Active("Help_holder"));
		// With nine levels unlocked, Dallelix boosters 0, 2 and 3 are unlocked, but booster 1 is
		// not.
		Assert.Equal(new[] { 1, 0, 1, 1 }, StoreManager.dallelixBoostersUnlocked.Select(k => PlayerPrefs.GetInt(k)).ToArray());
		NoExceptions();
	}

	[Fact]
	public void FirstVisitShowsHelpOnceAndBlocksScrollingUntilClosed()
	{
		OpenMap(false);
		Assert.True(Active("Help_Board"));
		// The first visit shows the help board and records NewUSer_count as 1. The page name stays
		// help_LevelSelction until OK closes the board.
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.NewUSer_count));
		Assert.Equal("help_LevelSelction", Farm_shop.PageNameis);
		Tap("OkBtn_hide");
		Assert.False(Active("Help_Board"));
		Assert.Equal("LevelSelction", Farm_shop.PageNameis);
	}

	[Fact]
	public void DraggingScrollsTheMapWithInertiaWithinItsLimits()
	{
		OpenMap();
		Transform cam = Find("MapCamera").transform;
		float start = cam.position.x;
		// Dragging the pointer 100 pixels left, from 300 to 200, moves the camera 1.3 right. After
		// release the camera keeps sliding at least another 0.5 within a second.
		Do("press 300 100"); Do("move 250 100"); Do("move 200 100");
		float dragged = cam.position.x;
		Assert.Equal(start + 1.3f, dragged, 1);
		Do("release");
		Wait(1);
		Assert.True(cam.position.x > dragged + 0.5f);
		// A 500-pixel drag to the right would pass the map's left edge, so the camera stops at x =
		// 0.
		Do("press 100 100"); Do("move 600 100"); Do("release");
		Wait(0.5f);
		Assert.Equal(0f, cam.position.x);
	}

	[Fact]
	public void TappingAnOpenLevelShowsItsBoardALockedOneNothingAndNoLivesTheLivesPage()
	{
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 3);
		// Level 1 is parsed first so that the private static levels cache is loaded. Level 2 is
		// then replaced with a level of 6 candies, 20 moves and a score of 500 before the map
		// reads it.
		BalaLevelParserXML.getMyBoardColumnsData(1);
		var levels = (System.Collections.Generic.Dictionary<int, System.Xml.Linq.XElement>)typeof(BalaLevelParserXML).GetField("levels", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		levels[2] = System.Xml.Linq.XElement.Parse("<level number='2' candies='6' moves='20' score='500' targets='5,5,5,5' treasures='1' chars='1' />");
		OpenMap();
		Do("click Level2"); Wait(1.5f);
		// TargetsHolder has two children per target, so halving the child count gives the number
		// of targets shown.
		Assert.Equal(6, Find("TargetsHolder").transform.childCount / 2);
		Assert.Equal("Score 500 in 20 moves", Text("Mission2_txt"));
		Tap("TR_Close");
		// Level 4 is past the 3 unlocked levels, so tapping it opens nothing.
		Do("click Level4"); Wait(0.5f);
		Assert.False(Active("target_board"));
		Do("click Level3"); Wait(1.5f);
		Assert.Equal(3, Find("TargetsHolder").transform.childCount / 2);
		Tap("TR_Close");
		Do("click Level1"); Wait(1.5f);
		Assert.True(Active("target_board"));
		Assert.Equal("LEVEL 1", Text("Level_txt"));
		Assert.Equal("Score 600 in 15 moves", Text("Mission2_txt"));
		Assert.Equal(2, Find("TargetsHolder").transform.childCount / 2);
		Assert.True(Active("TR_Play"));
		Tap("TR_Close");
		Assert.False(Active("target_board"));

		// When both the stored lives and StoreManager.NoOfLives are 0, tapping an open level shows
		// the buy-lives page instead of its board.
		PlayerPrefs.SetInt(StoreManager.TotalLifes, 0);
		StoreManager.NoOfLives = 0;
		Do("click Level1"); Wait(0.5f);
		Assert.False(Active("target_board"));
		Assert.True(Active("Conformation_BuyLives"));
	}

	[Fact]
	public void PreGameBoostersSelectDeselectBuyAndShowWhenLocked()
	{
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 5);
		OpenMap();
		// With 80 coins, the first booster costs 50 and leaves 30. Later, the third booster is
		// unlocked, but buying it with only 30 coins opens the coin store and spends nothing.
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 80);
		Do("click Level1"); Wait(1.5f);
		Transform b1 = Find("ColorBooster1").transform;
		Tap("ColorBooster2");
		// Booster 2 stays locked until level 11, so tapping it only shows this popup.
		Assert.Equal("Unlocks at Level 11", Text("PopUpText_powerups"));
		Tap("farmShop_Ok_btn");

		Tap("ColorBooster1/Plus");
		Assert.True(Active("BoosterPanel"));
		Assert.Equal("50", Text("Booster_cost_txt"));
		Tap("BOOSTER_BUY");
		Assert.Equal(30, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal("5", b1.Find("Contains").GetComponent<TextMesh>().text);
		Assert.False(b1.Find("Plus").gameObject.activeSelf);

		// Selecting booster 1 adds 5 moves to the mission (15 to 20), and deselecting removes
		// them. It is selected again before play, so the level starts with 20 moves and one of the
		// five boosters is used, leaving 4.
		Tap("ColorBooster1/Contains");
		Assert.True(b1.Find("tick").gameObject.activeSelf);
		Assert.Equal("Score 600 in 20 moves", Text("Mission2_txt"));
		Tap("ColorBooster1/Contains");
		Assert.False(b1.Find("tick").gameObject.activeSelf);
		Assert.Equal("Score 600 in 15 moves", Text("Mission2_txt"));

		PlayerPrefs.SetInt(StoreManager.dallelixBoostersUnlocked[2], 1);
		Tap("ColorBooster3/Plus");
		Tap("BOOSTER_BUY");
		Assert.Equal(30, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.True(Active("BuyCoins"));
		Tap("Shop_close_btn");
		// Closing the store sets the page name back to targetDisplay, the level board the store
		// was opened over.
		Assert.Equal("targetDisplay", Farm_shop.PageNameis);

		Tap("ColorBooster1/Contains");
		Tap("TR_Play");
		RunTo("InGame");
		Wait(0.5f);
		Assert.Equal(20, WinningConditions.obj.allowedMoves);
		Assert.Equal(4, StoreManager.GET_BOOSTER1_SAVED());
	}

	[Fact]
	public void CoinShopAnimatesItsStripsAndBillingAnswersUnpaid()
	{
		OpenMap();
		Do("click coins"); Wait(1.5f);
		Assert.True(Active("BuyCoins"));
		BuyCoins shop = Find("BuyCoins").GetComponent<BuyCoins>();
		// The strips are checked after 1.5 s of their opening animation: strip 0 lies flat and
		// strip 6 is scaled to about 0.51.
		Assert.Equal(0f, shop.BuyCoin_strips[0].transform.eulerAngles.x, 1);
		Assert.Equal(0.5145f, shop.BuyCoin_strips[6].transform.localScale.x, 2);
		Assert.Equal("Buy", shop.PriceTexts[0].text);
		Tap("Buy1");
		// Billing answers unpaid by default. A buy therefore logs a failed purchase with response
		// 1, and coins stay at 50.
		Assert.Contains("purchaseFailedEvent: payment not made, response: 1", Log);
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Tap("Shop_close_btn");
		Assert.False(Active("BuyCoins"));
		Assert.Equal("LevelSelction", Farm_shop.PageNameis);
	}

	[Fact]
	public void PaidPurchaseIsConsumedAndCredited()
	{
		OpenMap();
		// AnswersPaid makes billing report a payment. It is reset in finally so that a failing tap
		// cannot leave it on. Buy2 then adds 135 coins (50 to 185), sets NoAdsDone and closes the
		// store.
		GoogleIAB.AnswersPaid = true;
		try
		{
			Tap("coins");
			Tap("Buy2");
		}
		finally { GoogleIAB.AnswersPaid = false; }
		Assert.Equal(185, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.False(Active("BuyCoins"));
	}

	[Fact]
	public void LivesAreBoughtWithCoinsWonByVideoAndRefillOverTime()
	{
		OpenMap();
		// The test starts with 2 lives and 150 coins. A video gives one life (3), and the button
		// is then dimmed to alpha 0.2 and takes no taps until about 10 s later. Buying then fills
		// the lives to 5 for 100 coins.
		PlayerPrefs.SetInt(StoreManager.TotalLifes, 2);
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 150);
		Do("click lives_btn"); Wait(1.5f);
		Assert.True(Active("Conformation_BuyLives"));
		Assert.Matches(@"^\d\d:\d\d$", Text("Timer"));
		Do("click VideoAdd_buy"); Wait(1.1f);
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.TotalLifes));
		Assert.Equal("VideoAdd_buy takes no taps", Do("click VideoAdd_buy"));
		Assert.Equal(0.2f, Find("VideoAd").GetComponent<Renderer>().material.color.a, 2);
		Wait(10);
		Assert.True(Find("VideoAdd_buy").GetComponent<BoxCollider>().enabled);

		Tap("Buy");
		Assert.Equal(5, PlayerPrefs.GetInt(StoreManager.TotalLifes));
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal("Full", Text("Timer"));
		Tap("VideoAdd_buy");
		Assert.Contains("[toast] Already lives are full", Log);
		// With 4 lives and 50 coins, tapping Buy opens the coin store instead of buying.
		PlayerPrefs.SetInt(StoreManager.TotalLifes, 4);
		Tap("Buy");
		Assert.True(Active("BuyCoins"));

		PlayerPrefs.SetInt(StoreManager.TotalLifes, 2);
		// A refill time 61 minutes in the past turns 2 stored lives into 4 within the next 0.1 s
		// of frames.
		PlayerPrefs.SetString(CountTimer.RefillKey, System.DateTime.Now.AddMinutes(-61).ToString("o"));
		Wait(0.1f);
		Assert.Equal(4, PlayerPrefs.GetInt(StoreManager.TotalLifes));

		// Once unlimited lives are given, DecreaseLive leaves the count at 5.
		PopUpNavigator.GiveUnlimitedLives();
		CountTimer.Instance.DecreaseLive();
		Assert.Equal(5, PlayerPrefs.GetInt(StoreManager.TotalLifes));
	}

	[Fact]
	public void SpinWheelGivesAFreeSpinThenAPrizeBySectorAndResetsDaily()
	{
		OpenMap();
		Tap("SpinWheelBtn");
		Assert.Equal("Free", Text("spinbetmoney"));
		Do("click Buttonplus");
		// The first spin is free, so the plus button cannot raise the bet from 0. The spin lowers
		// Daily_challenege from 2 to 1 and counts one spin.
		Assert.Equal(0, Spinit.betAmount);
		PlayerPrefs.SetInt(StoreManager.Daily_challenege, 2);
		Spinit spin = Find("spin_btn").GetComponent<Spinit>();
		Runtime.Click(spin.gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.Daily_challenege));
		Assert.Equal(1, PlayerPrefs.GetInt("SpinCount"));
		// A start speed the wheel stops from in the second sector, whose prize is 3 lives.
		typeof(Spinit).GetField("speed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(spin, 2.13f);
		// 32 s is long enough for the wheel to stop from that speed and show its popup. The prize
		// raises lives from 5 to 8.
		Wait(32);
		Assert.Equal("5", Text("luckynum"));
		Assert.Equal("CHEERS!! YOU WON 3x LIVES", Text("PopUpText_powerups"));
		Assert.Equal(8, PlayerPrefs.GetInt(StoreManager.TotalLifes));
		Assert.Equal("L: 8", Text("lifes_txt"));
		// After the free spin, the bet is 1000 coins, and the plus and minus buttons move it in
		// steps of 100.
		Assert.Equal("1000 coins to spin", Text("spinbetmoney"));
		Tap("farmShop_Ok_btn");
		Assert.False(Active("Conformation_powerups"));
		Do("click Buttonplus");
		Assert.Equal(1100, Spinit.betAmount);
		Do("click Buttonminus");
		Assert.Equal(1000, Spinit.betAmount);

		// The A key clears SpinCount back to 0.
		Do("key A");
		Assert.Equal(0, PlayerPrefs.GetInt("SpinCount"));
		Tap("spin_close");
		Assert.False(Active("SPIN_WHEEL"));
		Assert.Equal("LevelSelction", Farm_shop.PageNameis);
		NoExceptions();
	}

	[Fact]
	public void DailyChallengeCountsDownRenewsAndRewardsItsTasks()
	{
		OpenMap();
		Wait(0.2f);
		// A fresh window shows just under 24 hours left, and the task text matches the stored task
		// number.
		Assert.Matches(@"^23:59:\d\d$", Text("timer_fall_text"));
		Assert.Equal(DailyChallenge_timer.objectives_String[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)], Text("dailyTaskTxt"));

		// Task 0 is not done, so claiming only repeats its condition. Task 2, with its counter set
		// to 30, pays 1000 coins (50 to 1050) and raises Daily_challenege to 2.
		PlayerPrefs.SetInt(StoreManager.Daily_challenege_taskNumber, 0);
		Tap("Daily_challenge");
		Assert.True(Active("dailyChallenge_setup"));
		Tap("claim_task");
		Assert.Equal("Gift 10 Lives to claim your reward", Text("PopUpText_powerups"));

		PlayerPrefs.SetInt(StoreManager.Daily_challenege_taskNumber, 2);
		PlayerPrefs.SetInt(StoreManager.reward_DC[2], 30);
		Tap("claim_task");
		Assert.Equal("Congrats! Here's your reward of 1000 Coins", Text("PopUpText_powerups"));
		Assert.Equal(1050, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.Daily_challenege));

		DailyChallenge_timer timer = Find("DailyChallengeTimer").GetComponent<DailyChallenge_timer>();
		// Moving nexttime 3 s into the past ends the window. Within the next frames the counter
		// drops back to 1, the current task's reward counter is cleared, and a new 24-hour
		// countdown starts.
		timer.nexttime = System.DateTime.Now.AddSeconds(-3);
		Wait(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.Daily_challenege));
		Assert.Equal(0, PlayerPrefs.GetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)]));
		Assert.Matches(@"^23:59:\d\d$", Text("timer_fall_text"));
	}

	[Fact]
	public void DailyChallengeKeepsAWindowThatStartedAtMinuteZero()
	{
		// The stored fields describe a window that began an hour ago at minute 0, second 0. The
		// timer must keep that window, showing 22 hours left, and must keep the stored hour
		// instead of starting a new window.
		System.DateTime start = System.DateTime.Now.AddHours(-1);
		foreach (var (key, value) in new[] { ("Year", start.Year), ("Month", start.Month), ("Date", start.Day), ("Hour", start.Hour), ("Minute", 0), ("Second", 0), ("newsec", 0), (StoreManager.OneDaytime, 1) })
			PlayerPrefs.SetInt(key, value);
		PlayerPrefs.SetString("test", "false");
		OpenMap();
		Wait(1.2f);
		Assert.Matches(@"^22:\d\d:\d\d$", Text("timer_fall_text"));
		Assert.Equal(start.Hour, PlayerPrefs.GetInt("Hour"));
	}

	[Fact]
	public void ChallengeMapNumbersLevelsWithRewardsLocksByProgressAndScrolls()
	{
		// Two challenge levels are open, so DCLevel2 takes taps while DCLevel3 is dimmed to alpha
		// 0.2 with its collider off.
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedDaillyChallenge, 2);
		OpenMap();
		Do("click Challenge_btn"); Wait(0.5f);
		Assert.True(LcontrollerNew.isChallengemode);
		Assert.NotNull(Find("DCLevel" + ChallengeModeCam.DailyChallengeTotlevels));
		Assert.Equal("Reward 50 coins", Find("DCLevel3").transform.parent.Find("reward_txt").GetComponent<TextMesh>().text);
		Assert.True(Find("DCLevel2").GetComponent<BoxCollider>().enabled);
		Assert.False(Find("DCLevel3").GetComponent<BoxCollider>().enabled);
		Assert.Equal(0.2f, Find("DCLevel3").GetComponent<Renderer>().material.color.a, 2);

		Transform cam = Find("ChallengeCam").transform;
		// A 200-pixel upward drag scrolls the challenge camera to y = -3.
		Do("press 100 100"); Do("move 100 300"); Do("release"); Wait(0.5f);
		Assert.Equal(-3f, cam.localPosition.y, 2);

		Do("click DCLevel2"); Wait(1.5f);
		// Challenge level 2 loads as level number 1001, yet its board still reads LEVEL 2, and the
		// challenge map is hidden. Tapping Level1 afterwards shows a normal board again.
		Assert.Equal(1001, LoadThisLevel.lvlnum);
		Assert.Equal("LEVEL 2", Text("Level_txt"));
		Assert.False(Active("DailyChallengeMap"));
		Tap("TR_Close");
		Do("click Level1"); Wait(1.5f);
		Assert.Equal("LEVEL 1", Text("Level_txt"));
		Tap("TR_Close");

		Tap("Challenge_btn");
		Do("click DCLevel2"); Wait(1.5f);
		Tap("TR_Play");
		RunTo("InGame"); Wait(0.5f);
		// Winning challenge level 2 with 1500 raises the challenge unlock count to 3, after which
		// DCLevel3 takes taps.
		Do("score 1500"); Wait(3);
		Tap("DC_Close"); Wait(1.5f);
		Tap("LC_Close");
		RunTo("farm_levelselection"); Wait(2.1f);
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge));
		Do("click Level1"); Wait(1.5f);
		Assert.Equal("LEVEL 1", Text("Level_txt"));
		Tap("TR_Close");
		Tap("Challenge_btn");
		Assert.True(Find("DCLevel3").GetComponent<BoxCollider>().enabled);
		NoExceptions();
	}

	[Fact]
	public void GardenUnlocksWithGemsSellsForCoinsAndCollectionsGiveGems()
	{
		OpenMap();
		PlayerPrefs.SetInt(StoreManager.TotalGems, 10);
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 100);
		// With FarmTargets[0] at 250, collection 1 can be claimed while collection 2 shows 100.
		// Claiming gives 2 gems (10 to 12).
		PlayerPrefs.SetString(StoreManager.FarmTargets[0], "250");
		Tap("Shop_collections");
		Assert.Equal(" Claim", Text("status1"));
		Assert.Equal("  100", Text("status2"));
		Tap("collect_1");
		Assert.Equal("Yay! You earned 2 Gems", Text("PopUpText"));
		Tap("farmShop_Ok_btn");
		Assert.Equal(12, PlayerPrefs.GetInt(StoreManager.TotalGems));

		Tap("Garden_powerups");
		Assert.Equal("4", Text("Garden_notify_num"));
		// The first garden power-up unlocks for 9 gems (12 to 3) and gives 2 uses. Tapping it
		// again buys 3 more (5 in all) for 50 coins.
		Tap("Garden_powerup_1");
		Assert.Equal("Powerup Unlocked!", Text("PopUpText_powerups"));
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.TotalGems));
		Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.powerUpsCount[0]));
		Do("key Escape");
		Assert.False(Active("Conformation_powerups"));
		Tap("Garden_powerup_1");
		Assert.Equal("Purchase Successful!", Text("PopUpText_powerups"));
		Assert.Equal(5, PlayerPrefs.GetInt(StoreManager.powerUpsCount[0]));
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Tap("farmShop_Ok_btn");
		Assert.False(Active("Conformation_powerups"));

		// The store opened over the garden is the next thing the back key closes.
		Tap("Garden_powerup_2");
		// With 3 gems, the second power-up opens the coin store. Escape closes only the store and
		// keeps the garden page. With 20 gems, the same tap unlocks the power-up.
		Assert.True(Active("BuyCoins"));
		Do("key Escape");
		Assert.False(Active("BuyCoins"));
		Assert.True(Active("garden_powerup_setup"));
		Assert.Equal("Garden_powerups", Farm_shop.PageNameis);
		PlayerPrefs.SetInt(StoreManager.TotalGems, 20);
		Tap("Garden_powerup_2");
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.powerUpsLocked[1]));
		NoExceptions();
	}

	[Fact]
	public void SettingsSwitchesAreSavedAndApplied()
	{
		OpenMap();
		Tap("settings_btn");
		Assert.True(Active("settings_bg"));
		// Each On button turns its switch off and shows the matching Off button. Music off
		// disables the music source and sets the first track's volume to 0, and notifications off
		// leaves nothing scheduled. The Off buttons turn sound and music back on.
		Tap("Sound_On");
		Assert.Equal(0, PlayerPrefs.GetInt(StoreManager.SoundOn));
		Assert.False(farm_levelSelection.GameFx_sound);
		Assert.True(Active("Sound_Off"));
		Tap("Music_On");
		Assert.Equal(0, PlayerPrefs.GetInt(StoreManager.MusicOn));
		Assert.False(RPlayer.obj.MUSICSOURCE.enabled);
		Assert.Equal(0f, Find("Music_obj").GetComponent<MusicObject>().MusicTrack[0].volume);
		Tap("Notification_on");
		Assert.Empty(PushNotificationsAndroid.Scheduled);
		Tap("Hint_on");
		Assert.Equal(0, PlayerPrefs.GetInt(TargetBoard.HintsOn));
		Tap("Sound_Off");
		Tap("Music_Off");
		Assert.True(farm_levelSelection.GameFx_sound);
		Assert.True(RPlayer.obj.MUSICSOURCE.isPlaying);
		Tap("Shop_close_btn");
		Assert.False(Active("settings_bg"));
	}

	[Fact]
	public void HelpPagesTurnWithNextAndCloseOnOk()
	{
		OpenMap();
		Tap("help_btn");
		Farm_shop shop = Farm_shop.mee;
		Assert.True(shop.Help_popUp.activeSelf);
		// Four HNext taps step through help pages 1 to 4. On the last page the button reads OK,
		// and a fifth tap closes the popup and goes back to page 0.
		for (int i = 1; i <= 4; i++)
		{
			Tap("HNext");
			Assert.True(shop.farmHelpBg[i].activeSelf);
		}
		Assert.Equal("OK", Text("HNext"));
		Tap("HNext");
		Assert.False(shop.Help_popUp.activeSelf);
		Assert.True(shop.farmHelpBg[0].activeSelf);
	}

	[Fact]
	public void MoreGamesScrollsAndTheFreeGameIsDownloadedThenClaimed()
	{
		// A random port from 20000 to 59999 serves one request, answered with four bytes. The game
		// reads the more-games list and the free-game image address from environment variables
		// while the map opens, and both are cleared right after.
		int port = new System.Random().Next(20000, 60000);
		var server = new System.Net.HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		server.GetContextAsync().ContinueWith(t =>
		{
			byte[] png = { 137, 80, 78, 71 };
			t.Result.Response.OutputStream.Write(png, 0, png.Length);
			t.Result.Response.Close();
		});
		System.Environment.SetEnvironmentVariable("FARM_MOREGAMES", "a.png,b.png,c.png");
		System.Environment.SetEnvironmentVariable("FARM_FREEGAME_IMAGE", "http://127.0.0.1:" + port + "/free.png");
		OpenMap();
		System.Environment.SetEnvironmentVariable("FARM_MOREGAMES", null);
		System.Environment.SetEnvironmentVariable("FARM_FREEGAME_IMAGE", null);
		Tap("mg_btn");
		Transform list = Find("MoreGamesList").transform;
		// The list starts at y = -4, follows a 100-pixel drag by 1.3, and after release slides on
		// to -9.45.
		Assert.Equal(-4f, list.position.y, 1);
		Do("press 100 100"); Do("move 100 200");
		Assert.Equal(-5.3f, list.position.y, 1);
		Do("release"); Wait(2);
		Assert.Equal(-9.45f, list.position.y, 2);

		Tap("dld_btn");
		Renderer image = Find("free_game_image").GetComponent<Renderer>();
		// Polls up to 200 times, each sleeping 10 ms and running 0.02 s of frames, until the
		// download has set a texture.
		for (int i = 0; i < 200 && image.material.mainTexture == null; i++) { System.Threading.Thread.Sleep(10); Wait(0.02f); }
		server.Stop();
		Assert.Equal(4, ((Texture2D)image.material.mainTexture).bytes.Length);
		Assert.True(Active("DownlaodNewGame"));
		Assert.False(Active("ClaimReward"));
		// Tapping the download object shows ClaimReward 1.3 s later. The first claim adds 500
		// coins (50 to 550), and a second claim adds nothing.
		Do("click DownlaodNewGame"); Wait(1.3f);
		Assert.True(Active("ClaimReward"));
		Tap("ClaimReward");
		Assert.Equal(550, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Tap("ClaimReward");
		Assert.Equal(550, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
	}
}
