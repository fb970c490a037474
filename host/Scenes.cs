// The host's scene builders: what each Unity scene of the game holds, built as objects with the
// game's scripts (no scene files; art, sounds and materials are blank). Shared by the host and
// the tests.
using System;
using UnityEngine;

public static partial class Scenes
{
	public const string First = "PregameScreen";

	public static void Register()
	{
		Runtime.Scenes[First] = Splash;
		Runtime.Scenes["gameConfigsDllJar"] = Config;
		Runtime.Scenes["farm_menu"] = Menu;
		Runtime.Scenes["Loading"] = Loading;
		Runtime.Scenes["farm_levelselection"] = LevelSelection;
		Runtime.Scenes["InGame"] = InGame;
		Sizes();
	}

	static void Sizes()
	{
		foreach (var s in new (string, int)[] {
			("RPlayer.soundclips", 4), ("RPlayer.source3clips", 1), ("RPlayer.source4clips", 1), ("RPlayer.source5clips", 1),
			("MusicObject.MusicTrack", 1), ("Farm_shop.help_itemsNewuser", 3), ("Farm_shop.PowerUp_claim_btns", 8),
			("Farm_shop.powerupCost_status", 8), ("Farm_shop.AvailablePower_count", 8), ("Farm_shop.StatusTexts", 9),
			("Farm_shop.farmHelpBg", 5), ("Farm_shop.powerupSprites", 12), ("TargetBoard.BoostersHave", 4),
			("TargetBoard.BoosterPlus", 4), ("TargetBoard.boosterLocks", 4), ("TargetBoard.boosterSprites", 4),
			("BuyCoins.BuyCoin_strips", 13), ("BuyCoins.PriceTexts", 7), ("Buttonlives.Strips", 3), ("Buttonlives.Buttons", 3),
			("PreGameBoard.pregame_pieces", 6), ("PreGameBoard.pregame_Tresures", 11), ("PreGameBoard.pregame_CharPiece", 4),
			("PreGameBoard.pregame_panels", 4), ("PreGameBoard.pregame_cyvizaPieces", 5), ("PreGameBoard.Buttons", 2),
			("PreGameBoard.Boosters", 4), ("SelectAllFriends.ActiveTwoTabs", 2), ("SelectAllFriends.SelectDeselectTextures", 2),
			("zipzap_power.allItems", 4), ("rotateInARect.poses", 2), ("CharAnims.animToplay", 3), ("Cyviza_score.tiles", 2),
		})
			Wire.Sizes[s.Item1] = s.Item2;
	}

	/// <summary>
	/// Adds a script to an object as a scene would hold it (the host's "add"): with the
	/// components and children the script looks for.
	/// </summary>
	public static Component Add(GameObject go, Type type)
	{
		if (type == typeof(SR_LifeSpan) || type == typeof(CharAnims))
			go.AddComponent<Animator>().states = new[] { "Start", "Complete" };
		if (type == typeof(CFX_ShurikenThreadFix))
			Wire.Obj("particles", go.transform).AddComponent<ParticleSystem>();
		if (type == typeof(BorderController))
			foreach (string part in new[] { "BORDER_top_left", "BORDER_top_right", "BORDER_bottom_left", "BORDER_bottom_right", "Border_top", "Border_right", "Border_down", "Border_left", "Boxx" })
				Wire.Obj(part, go.transform);
		Component c = Wire.Add(go, type);
		// The inspector values a scene would give each effect, so it runs.
		if (c is rotateInARect rect)
		{
			rect.poses[1].localPosition = new Vector3(2, 0, 0);
			rect.timeToTake = 1;
		}
		if (c is Tweens tw) { tw.IsDefault = tw.LoopOn = true; tw.TotalTime = 0.5f; tw.ChangeAmount = 0.2f; }
		if (c is TransformEffects te) { te.CustomTransform = TransformType.SCALE; te.IsDefault = te.LoopOn = true; te.TotalTime = 0.5f; te.ChangeAmount = 0.2f; }
		if (c is rotateComponent turn) { turn.zz = 1; turn.speed = 50; }
		if (c is CFX_AutoRotate auto) auto.rotation = new Vector3(0, 0, 90);
		return c;
	}

	/// <summary>A tappable object with the game's button script.</summary>
	public static GameObject Button(string name, Transform parent, GameObject pagetoOpen = null)
	{
		GameObject go = Wire.Obj(name, parent);
		go.AddComponent<BoxCollider>();
		go.AddComponent<MeshRenderer>();
		go.AddComponent<onMouseDownFun>().pagetoOpen = pagetoOpen;
		return go;
	}

	static T Script<T>(string name, Transform parent = null) where T : Component
	{
		return Wire.Add<T>(Wire.Obj(name, parent));
	}

	// ---- the splash: the logo fades and scales in, then the config scene opens ----
	static void Splash()
	{
		GameObject logo = Wire.Obj("google_play");
		logo.AddComponent<MeshRenderer>();
		Wire.Obj("PregameScreen").AddComponent<PregameScreen>().google_play = logo;
	}

	// ---- the config scene: the services the whole game keeps, and the loader bar ----
	static void Config()
	{
		GameObject root = Wire.Obj("gameConfigs");
		Transform r = root.transform;
		root.AddComponent<DontDestroy>();
		Wire.Text("messageTxt", r);
		foreach (Type t in new[] { typeof(BalaLevelParserXML), typeof(StoreManager), typeof(ListenerClass), typeof(gameConfigs),
			typeof(GameConfigs2015), typeof(CBMessages), typeof(PushNotificationsAndroid), typeof(PushNotificator), typeof(InitializeParseUser),
			typeof(FBMainMenu), typeof(CountTimer), typeof(InAppPurchaseManager), typeof(GSConfig), typeof(AllGameSounds), typeof(parseScoreLoaderScript) })
			Wire.Add(root, t);
		Script<MusicObject>("Music_obj", r);
		Script<RPlayer>("RPlayer", r);
		SliderControlHorizontal slider = Wire.Obj("LevelSlider", r).AddComponent<SliderControlHorizontal>();
		GameObject tile = Runtime.Prefab(Wire.Obj("FriendTile"));
		Wire.Add<LevelTile>(tile);
		slider.tilePrefab = tile;
		FriendsPopup();

		GameObject loader = Wire.Obj("Loader");
		GameObject bar = Wire.Obj("Loader_bg", loader.transform);
		bar.transform.localScale = new Vector3(0.5f, 1, 1);
		loader.AddComponent<MenuLoader>().Loader_bg = bar;
	}

	/// <summary>The friends popup (kept across scenes): ask or send lives, accept them, invite.</summary>
	static void FriendsPopup()
	{
		ExitPage page = Wire.Obj("ExitPage").AddComponent<ExitPage>();
		Transform popup = Wire.Obj("FriendListPopup", page.transform).transform;
		page.FriendListPopup = popup.gameObject;
		foreach (string part in new[] { "BG", "AllFriends", "AppFriends", "Tint", "InviteBG" })
			typeof(ExitPage).GetField(part).SetValue(page, Wire.Obj(part, popup, false));
		page.Close = Wire.Obj("FBClose", popup, false);
		page.Close.AddComponent<BoxCollider>();
		ClosePopup close = page.Close.AddComponent<ClosePopup>();
		close.Popup = popup.gameObject;
		close.ScrollCamera = Wire.Obj("FriendsScroll", popup, false);
		page.InviteBtn = Button("Exit_Invite", popup);
		page.InviteBtn.SetActive(false);
		Button("InviteClose", page.InviteBtn.transform);
		page.Send = Wire.Obj("SendLives", popup, false);
		page.Send.AddComponent<MeshRenderer>();
		page.Send.AddComponent<BoxCollider>();
		Wire.Text("SendLivesTxt", page.Send.transform, "SEND");
		Wire.Add<LivesHandler>(page.Send);
		page.SelectAll = Wire.Obj("SelectAll", popup, false);
		page.SelectAll.AddComponent<MeshRenderer>();
		page.SelectAll.AddComponent<BoxCollider>();
		Wire.Add<SelectAllFriends>(page.SelectAll).SelectText = Wire.Text("SelectAllTxt", page.SelectAll.transform);
		for (int tab = 0; tab < 2; tab++)
		{
			GameObject t = Wire.Obj(tab == 0 ? "AskLivesTab" : "SendLivesTab", popup);
			t.AddComponent<BoxCollider>();
			t.AddComponent<TabSelector>().tab = tab;
		}
		Wire.Fill(page);
	}

	/// <summary>A Facebook login button; its flags say what it does once logged in.</summary>
	static FBLoginButton FacebookButton(string name, Transform parent, System.Action<FBLoginButton> set = null)
	{
		FBLoginButton b = Wire.Obj(name, parent).AddComponent<FBLoginButton>();
		b.gameObject.AddComponent<BoxCollider>();
		if (set != null) set(b);
		Wire.Fill(b);
		return b;
	}

	// ---- the main menu ----
	static void Menu()
	{
		Transform menu = Wire.Obj("menu").transform;
		farm_menu fm = Wire.Obj("farm_menu", menu).AddComponent<farm_menu>();
		fm.Gsignin = Button("G_signin", menu);
		fm.Gsignout = Button("G_signout", menu);
		fm.UnlimitedLivesPopup = Wire.Obj("UnlimitedLivesPopup", menu, false);
		foreach (string b in new[] { "play_btn", "fb_play", "g+_play", "leaderBoard", "Achievementss" })
			Button(b, menu);
		FacebookButton("FBConnect", menu);
		Common(menu);
	}

	/// <summary>What the menu and the map share: the popups, the target board, the back key and the exit board.</summary>
	static void Common(Transform scene)
	{
		Farm_shop shop = AllPopups(scene);
		TargetBoardFor(scene, shop.SettingsPage);
		Wire.Obj("BackButton", scene).AddComponent<BackButton>();
		ExitU5 exit = Wire.Obj("ExitU5", scene).AddComponent<ExitU5>();
		exit.Exitcam = Wire.Obj("Exitcam", scene);
		exit.ExitQuitTint = Wire.Obj("ExitQuitTint", exit.Exitcam.transform, false);
		Button("ExtiYes", exit.Exitcam.transform);
		Button("ExitNo", exit.Exitcam.transform);
	}

	// ---- the Loading scene: the wheel, then loading.levelname ----
	static void Loading()
	{
		if (UnityEngine.Object.FindObjectOfType<AsyncLevelLoadingAnim>() == null)
		{
			AsyncLevelLoadingAnim anim = Wire.Obj("LoadingWheel").AddComponent<AsyncLevelLoadingAnim>();
			anim.wheel = Wire.Obj("wheel", anim.transform, false);
			anim.wheel.AddComponent<MeshRenderer>();
		}
		Wire.Obj("loading").AddComponent<loading>();
	}
}
