/*
 * Xunit tests drive the game's start flow through helpers from GameTest: loading scenes, waiting
 * simulated seconds, tapping objects and sending key, type and push commands. Most tests begin
 * from StartGame, OpenMap or Runtime.Build, then check PlayerPrefs values, the loaded level name,
 * which objects are active and lines captured in Log.
 */
using UnityEngine;
using Xunit;

/// <summary>From the splash to the menu, and the services around it.</summary>
public class StartTests : GameTest
{
	[Fact]
	public void SplashFadesInTheLogoThenOpensTheConfigScene()
	{
		// Scenes are registered before the first one is loaded by name.
		Scenes.Register();
		Application.LoadLevel(Scenes.First);
		Wait(1f);
		GameObject logo = Find("google_play");
		// After one second the logo should be mid-fade, with alpha between 0.4 and 0.6, while its
		// x scale equals 1 to one decimal place.
		Assert.InRange(logo.GetComponent<Renderer>().material.color.a, 0.4f, 0.6f);
		Assert.Equal(1f, logo.transform.localScale.x, 1);
		Assert.Equal(Scenes.First, Application.loadedLevelName);
		// A further 1.1 seconds, 2.1 in total, moves past the splash to the config scene.
		Wait(1.1f);
		Assert.Equal("gameConfigsDllJar", Application.loadedLevelName);
	}

	[Fact]
	public void ConfigSceneSetsFirstRunDefaultsStartsServicesAndOpensTheMenu()
	{
		StartGame();
		// First-run defaults are 50 coins, one level unlocked, and sound and music on. The coin
		// label shows the same 50.
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.SoundOn));
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.MusicOn));
		Assert.Equal("50", Find("messageTxt").GetComponent<TextMesh>().text);
		// These log lines show that the inventory query, Play Games init and Chartboost caching
		// ran during startup.
		Assert.Contains("queryInventorySucceededEvent.==", Log);
		Assert.Contains("[play games] init", Log);
		Assert.Contains("[ads] Chartboost caches an interstitial at Default", Log);
		Assert.NotNull(Find("gameConfigs"));
		NoExceptions();
	}

	[Fact]
	public void MenuAppliesSavedAudioSignsInOnceAndItsButtonsOpenTheirPages()
	{
		StartGame("gameConfigsDllJar");
		// Music is switched off in prefs before the six-second wait, so the menu reads that value
		// and mutes track 0.
		PlayerPrefs.SetInt(StoreManager.MusicOn, 0);
		Wait(6);
		Assert.False(farm_levelSelection.GameFx_music);
		Assert.Equal(0f, Find("Music_obj").GetComponent<MusicObject>().MusicTrack[0].volume);
		// After another 1.1 seconds sign-in has completed, so the sign-out button shows in place
		// of sign-in.
		Wait(1.1f);
		Assert.True(Prime31.PlayGameServices.isSignedIn());
		Assert.True(Find("G_signout").activeSelf);
		Assert.False(Find("G_signin").activeSelf);
		Assert.Contains(PushNotificationsAndroid.Scheduled.Values, t => t.Contains("Farm"));

		Do("click G_signout"); Wait(1.5f);
		Assert.True(Find("G_signin").activeSelf);
		// Tapping achievements while signed out signs in again, which brings G_signout back.
		Tap("Achievementss");
		Assert.True(Find("G_signout").activeSelf);
		Assert.Contains("[play games] shows 0 achievements", Log);
		Tap("fb_play");
		Assert.True(FB.IsLoggedIn);
		Tap("leaderBoard");
		Assert.Contains("[play games] shows leaderboard " + GSConfig.LB_1, Log);
		Tap("settings_btn");
		Assert.True(Find("settings_bg").activeSelf);
		Tap("Shop_close_btn");
		Assert.False(Find("settings_bg").activeSelf);
		Tap("credits");
		Assert.True(Find("About_bg").activeSelf);

		// Play passes through the Loading scene with the wheel showing. About 1.5 seconds later it
		// reaches farm_levelselection with the wheel hidden.
		Tap("g+_play");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.True(Find("wheel").activeSelf);
		Wait(1.5f);
		Assert.Equal("farm_levelselection", Application.loadedLevelName);
		Assert.False(Find("wheel").activeSelf);
		NoExceptions();
	}

	[Fact]
	public void BackKeyClosesTheTopPopupElseShowsTheExitBoard()
	{
		StartGame();
		Tap("help_btn");
		Assert.True(Find("help_01").activeSelf);
		// The first Escape closes the open help popup. Only with no popup open does the next
		// Escape show the exit board.
		Do("key Escape");
		Assert.False(Find("help_01").activeSelf);
		Do("key Escape");
		Assert.True(ExitU5.obj.Exitcam.activeSelf);
		Tap("ExitNo");
		Assert.False(ExitU5.obj.Exitcam.activeSelf);
		Do("key Escape");
		Tap("ExtiYes");
		Assert.True(Find("ExitQuitTint").activeSelf);
		// Quit is logged only after the 2.1-second wait that follows the quit tint.
		Wait(2.1f);
		Assert.Contains("Application.Quit", Log);
	}

	[Fact]
	public void PromoCodeGivesCoinsOnceForTheRightCode()
	{
		StartGame();
		Tap("settings_btn");
		Tap("promocode");
		Assert.Contains("[dialog] Enter Promo Code to Get 275 Coins Free, worth $9.99", Log);
		// A wrong code leaves coins at 50. The code promo2015 adds 275, giving 325, and a second
		// entry in upper case adds nothing.
		Do("type WRONG");
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Tap("promocode");
		Do("type promo2015");
		Assert.Equal(325, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal("325", Find("messageTxt").GetComponent<TextMesh>().text);
		Tap("promocode");
		Do("type PROMO2015");
		Assert.Equal(325, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
	}

	[Fact]
	public void PushWithFullLivesGivesUnlimitedLivesAndABadOneGivesNothing()
	{
		StartGame();
		// Two lost lives take the total from 5 to 3 and schedule a "Lives full" notification.
		CountTimer.Instance.DecreaseLive();
		CountTimer.Instance.DecreaseLive();
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.TotalLifes));
		Assert.Contains(PushNotificationsAndroid.Scheduled.Values, t => t.StartsWith("Lives full"));

		// A malformed body and one with another custom value must leave lives and the unlimited
		// flag unchanged.
		Do("push {not json");
		Do("push {\"userdata\":{\"custom\":\"other\"}}");
		Wait(0.1f);
		Assert.False(PlayerPrefs.HasKey(StoreManager.UNLIMITED_LIVES));
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.TotalLifes));

		Do("push {\"userdata\":{\"custom\":\"fulllives\"}}");
		Wait(0.1f);
		Assert.True(Active("UnlimitedLivesPopup"));
		Do("key Escape");
		Assert.False(Active("UnlimitedLivesPopup"));
		// After fulllives, lives refill to 5, and a further loss does not lower them while
		// unlimited.
		Assert.True(CountTimer.Unlimited);
		Assert.Equal(5, PlayerPrefs.GetInt(StoreManager.TotalLifes));
		CountTimer.Instance.DecreaseLive();
		Assert.Equal(5, StoreManager.NoOfLives);
	}

	[Fact]
	public void AdsShowOnPagesUntilNoAdsIsBought()
	{
		OpenMap();
		Assert.Contains("devtag chartboost showInterstitial", Log);
		Log.Clear();
		// Log is cleared and NoAdsDone is set after the map's interstitial, so only calls made on
		// the way into the game count.
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		Tap("Level1"); Wait(1);
		Tap("TR_Play");
		RunTo("InGame");
		Assert.DoesNotContain("devtag chartboost showInterstitial", Log);
	}

	[Fact]
	public void PowerUpBoughtEventUpdatesItsLabelAndSavedCount()
	{
		TextMesh label = null;
		// The scene is built with only the coin text, a listener and the booster label under
		// BoosterPanel, and the label is captured for the asserts.
		Runtime.Build(() =>
		{
			Wire.Text("messageTxt");
			Wire.Obj("listener").AddComponent<ListenerClass>();
			label = Wire.Text("lolypoptxt", Wire.Obj("BoosterPanel").transform);
		});
		// The LOLYPOP event should show slot 0's count, 7, in the label and save it under
		// powerUpsCount[0].
		ExtraPack.powerPacks[0] = 7;
		ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.LOLYPOP);
		Assert.Equal("7", label.text);
		Assert.Equal(7, PlayerPrefs.GetInt(StoreManager.powerUpsCount[0]));
	}
}
