// Scene builder: the match-3 level (InGame): the board engine, the level's rules, the star bar,
// the power-up footer and the level-end popups.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Power-up buttons and their labels, in ExtraPack's order.</summary>
	static readonly string[] PowerButtons = { "loly_pwr", "freeSwitch_pwr", "rocketH_pwr", "magic_pwr", "rocketV_pwr", "chocoplus_pwr", "colorchanger_pwr", "chocogrid_pwr" };
	/// <summary>
	/// Indexed in parallel with PowerButtons: button i gets label i, so both arrays must stay eight
	/// long and in the same order.
	/// </summary>
	static readonly string[] PowerLabels = { "lolypoptxt", "freeSwitchbtxt", "chocoRocketHtxt", "magicsticktxt", "chocoRocketVtxt", "chocoplustxt", "colorchangertxt", "chocogridtxt" };

	/// <summary>
	/// Builds a prefab carrying a SpriteRenderer with a blank sprite of the same name; bomb skins
	/// also get BombTextt.
	/// </summary>
	static GameObject Skin(string name, bool bomb = false)
	{
		GameObject skin = Runtime.Prefab(Wire.Obj(name));
		skin.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
		if (bomb) Wire.Add<BombTextt>(skin);
		return skin;
	}

	static void InGame()
	{
		Transform scene = Wire.Obj("InGameScene").transform;
		Wire.Obj("BackButton", scene).AddComponent<BackButton>();
		Wire.Obj("FadeImage", scene).AddComponent<MeshRenderer>().gameObject.AddComponent<FadeImage>();
		TargetBoardFor(scene);

		GameObject engine = Wire.Obj("GameManager", scene);
		PieceDefinition normal = engine.AddComponent<PieceDefinition>();
		// Seven normal piece skins, piece0 to piece6, all on one PieceDefinition that becomes the
		// board's only piece type.
		normal.skin = new GameObject[7];
		for (int i = 0; i < normal.skin.Length; i++) normal.skin[i] = Skin("piece" + i);
		engine.AddComponent<Dallelix_charpiece>().skin = new[] { Skin("dallelix") };
		engine.AddComponent<Dallelix_CharBomb>().skin = new[] { Skin("dallelix_bomb", true) };
		GameManager gm = engine.AddComponent<GameManager>();
		gm.pieceTypes = new[] { normal };
		Wire.Obj("Main Camera", scene).AddComponent<Camera>().tag = "MainCamera";
		// The pause view: the character slides in with Back to Menu on pause, out on resume.
		gm.HumanCharacter = Wire.Obj("HumanCharacter", scene);
		// Starts at x = -8.5; the pause view moves it from there.
		gm.HumanCharacter.transform.position = new Vector3(-8.5f, 0, 0);
		gm.HumanCharacter.AddComponent<Animator>();
		Wire.Obj("Back to Menu", gm.HumanCharacter.transform).AddComponent<BoxCollider>().gameObject.AddComponent<LoadThisLevel>();
		gm.transparentBg = Wire.Obj("transparentBg", scene, false);
		gm.NewUserHelpa = Wire.Obj("NewUserHelpa", scene, false);
		gm.doorObja_shuffle = Wire.Obj("doorObja_shuffle", scene, false);
		// Three blank power-up animations, anim0 to anim2.
		gm.AllpowerupAnim = new[] { Skin("anim0"), Skin("anim1"), Skin("anim2") };
		WinningConditions wc = engine.AddComponent<WinningConditions>();
		wc.movesTxt = Wire.Text("moves_txt", scene);
		// Filled after movesTxt is set, so that explicit assignment is in place before Wire.Fill
		// runs.
		Wire.Fill(wc);

		Wire.Obj("Barscale", scene);
		// The size entry is written before the bar component is added, so it is already present
		// when the bar is wired.
		Wire.Sizes["bar.Stars"] = 3;
		Wire.Add<bar>(Wire.Obj("bar", scene));
		Wire.Add<NewUserHelp>(Wire.Obj("NewUserHelp", scene));
		GameObject doors = Wire.Obj("Doors", scene);
		Wire.Add<Doors_dallelix>(doors);

		GameObject panel = Wire.Obj("BoosterPanel", scene);
		ExtraPack pack = panel.AddComponent<ExtraPack>();
		// Both arrays hold eight entries, matching the eight names in PowerButtons and
		// PowerLabels.
		pack.specialPacks_txt = new TextMesh[8];
		pack.specialPacks_btns = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject b = pack.specialPacks_btns[i] = Wire.Obj(PowerButtons[i], panel.transform);
			// Each button is scaled 3.7 on x and y and given a sprite, a collider for taps and its
			// Extrapack_btns script.
			b.transform.localScale = new Vector3(3.7f, 3.7f, 1);
			b.AddComponent<SpriteRenderer>();
			b.AddComponent<BoxCollider>();
			b.AddComponent<Extrapack_btns>();
			pack.specialPacks_txt[i] = Wire.Text(PowerLabels[i], panel.transform);
		}
		Wire.Obj("icconnfg", panel.transform).AddComponent<SpriteRenderer>();
		// Fill runs only after both arrays are complete.
		Wire.Fill(pack);

		PopUps(scene);
		Button("pause_btn", scene);
		ExitU5 exit = Wire.Obj("ExitU5", scene).AddComponent<ExitU5>();
		exit.Exitcam = Wire.Obj("Exitcam", scene, false);
		exit.ExitQuitTint = Wire.Obj("ExitQuitTint", scene, false);
	}

	static void PopUps(Transform scene)
	{
		GameObject root = Wire.Obj("PopUpNavigator", scene);
		Transform r = root.transform;
		PopUpNavigator nav = root.AddComponent<PopUpNavigator>();
		nav.Coins_txt = Wire.Text("coins_txt", r);
		nav.gems_txt = Wire.Text("gems_txt", r);
		// A null close name builds the page with no close button; its exits are keepmoving and
		// endgame.
		nav.NoMoves = Page("NoMoves", r, null);
		Button("keepmoving", nav.NoMoves.transform);
		Button("endgame", nav.NoMoves.transform);
		nav.TimerPOp = Wire.Obj("TimerPOp", nav.NoMoves.transform, false);
		nav.movesPOp = Wire.Obj("movesPOp", nav.NoMoves.transform);

		nav.LevelCompleteBg = Page("level_cleared", r, null);
		Transform lc = nav.LevelCompleteBg.transform;
		// The level-clear buttons are a close button plus a Facebook button set to share and to
		// stay active.
		nav.ButtonsLC = new[] { Button("LC_Close", lc), FacebookButton("FBShare", lc, f => { f.IsShare = true; f.ShouldBeActive = true; }).gameObject };
		Wire.Text("levelScore", lc);
		// Set here but consumed by Wire.Fill(nav) at the end, together with the two footer sizes
		// below.
		Wire.Sizes["PopUpNavigator.Stars"] = 3;
		LcAnim anim = nav.LevelCompleteBg.AddComponent<LcAnim>();
		anim.Effect = Skin("star_effect");
		Wire.Fill(anim);
		// This page keeps a close button, named DC_Close.
		nav.Dc_complete = Page("Dc_complete", r, "DC_Close");

		nav.LevelFailBg = Page("LevelFail", r, null);
		nav.ButtonsLF = new[] { Button("Retry_btn", nav.LevelFailBg.transform) };
		nav.LF_Close = Button("LF_Close", nav.LevelFailBg.transform);

		nav.quitHolder = Wire.Obj("quitHolder", r, false);
		nav.quitboard = Wire.Obj("quitboard", nav.quitHolder.transform);
		nav.quit_yes = Button("quit_yes", nav.quitboard.transform);
		nav.quit_no = Button("quit_no", nav.quitboard.transform);

		// The store has six buy buttons, Buy1 to Buy6, against seven on the menu and map store.
		GameObject store = Page("BuyCoins", r, "PUR_Close");
		nav.buy_0_99 = Button("Buy1", store.transform);
		nav.buy_4_99 = Button("Buy2", store.transform);
		nav.buy_9_99 = Button("Buy3", store.transform);
		nav.buy_19_99 = Button("Buy4", store.transform);
		nav.buy_49_99 = Button("Buy5", store.transform);
		nav.buy_99_99 = Button("Buy6", store.transform);
		Wire.Add<BuyCoins>(store);

		// Without a third argument the page gets the default Shop_close_btn.
		nav.Conformation_popup = Page("InGame_conformation", r);
		nav.buyBtn = Button("Ingame_Ok_btn", nav.Conformation_popup.transform);
		Button("powerup_Ok_btn", nav.Conformation_popup.transform);
		nav.image_display = Wire.Obj("image_display", nav.Conformation_popup.transform);
		nav.image_display.AddComponent<SpriteRenderer>();
		nav.FBBeatenPopup = Page("FBBeatenPopup", r, "FBpopup_close");
		LcFBShare share = nav.FBBeatenPopup.AddComponent<LcFBShare>();
		share.MyProfilepic = Wire.Obj("MyProfilepic", nav.FBBeatenPopup.transform);
		Wire.Add<FBFriendLevelSelection>(share.MyProfilepic);
		Wire.Fill(share);
		Wire.Sizes["PopUpNavigator.footer_boosters"] = 8;
		Wire.Sizes["PopUpNavigator.powerUpImages"] = 8;
		// Filled last, once every page and button has been assigned and the three PopUpNavigator
		// sizes are set.
		Wire.Fill(nav);
	}
}
