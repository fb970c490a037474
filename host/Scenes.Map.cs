// Scene builder: the level map (farm_levelselection) and the daily-challenge map in its popups.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Four map pieces of ten tiles give 40 tiles in all.
	/// </summary>
	public const int TilesPerPiece = 10;
	public const float TileSpacing = 2f;

	/// <summary>A map tile: its stars first, then its number ("New Text").</summary>
	static GameObject Tile(string name, Transform piece, int index)
	{
		GameObject tile = Wire.Obj(name, piece);
		// Tiles step 2 units along x and zig-zag on y: index 3 sits at (6, 1, 0), index 4 at (8,
		// 0, 0).
		tile.transform.localPosition = new Vector3(index * TileSpacing, index % 2, 0);
		tile.AddComponent<MeshRenderer>();
		tile.AddComponent<BoxCollider>();
		// The three stars are created before the number label, so they come first among the tile's
		// children.
		foreach (string star in new[] { "Star1", "Star2", "Star3" })
			Wire.Obj(star, tile.transform).AddComponent<MeshRenderer>();
		Wire.Text("New Text", tile.transform, "1");
		tile.AddComponent<LoadThisLevel>();
		return tile;
	}

	/// <summary>
	/// The map. Builder order stands for the scene's script order: LcontrollerNew numbers the
	/// tiles, then farm_levelSelection pads the star string and places friends, then the tiles
	/// read their stars.
	/// </summary>
	static void LevelSelection()
	{
		Transform scene = Wire.Obj("LevelSelection").transform;
		// The popups are built first because the target board needs their settings page and the
		// challenge map needs their daily-challenge holder.
		Farm_shop shop = AllPopups(scene);
		TargetBoardFor(scene, shop.SettingsPage);
		Wire.Obj("BackButton", scene).AddComponent<BackButton>();
		GameObject cam = Wire.Obj("MapCamera", scene);
		cam.AddComponent<Camera>();

		LController lc = Wire.Obj("LController", scene).AddComponent<LController>();
		lc.MyCamera = cam;
		lc.MovingIcon1 = Wire.Obj("MovingIcon", scene);
		Wire.Add<FBFriendLevelSelection>(lc.MovingIcon1);

		LcontrollerNew map = Wire.Obj("LcontrollerNew", scene).AddComponent<LcontrollerNew>();
		map.cam = cam;
		// Blank materials named Lock and Unlock, which the map script holds for locked and
		// unlocked tiles.
		map.Lock = new Material { name = "Lock" };
		map.Unlock = new Material { name = "Unlock" };
		farm_levelSelection sel = Wire.Obj("farm_levelSelection", scene).AddComponent<farm_levelSelection>();
		sel.CoinsTxt = Wire.Text("coins_txt", scene);
		sel.gemsTxt = Wire.Text("gems_txt", scene);
		sel.lifesTxt = Wire.Text("lifes_txt", scene);
		sel.lvlBg = Wire.Obj("lvlBg", scene);
		sel.lvlBg.AddComponent<CamScroller>();
		// A prefab for friends' faces on the map, carrying FBFriendLevelSelection.
		GameObject profile = Runtime.Prefab(Wire.Obj("FriendOnMap"));
		Wire.Add<FBFriendLevelSelection>(profile);
		sel.CustomProfile = profile;
		Wire.Fill(sel);

		Transform pieces = Wire.Obj("Pieces", scene).transform;
		// Each piece holds a BG and ten tiles and is added to the map's list in order, piece0
		// first.
		for (int p = 0; p < 4; p++)
		{
			GameObject piece = Wire.Obj("piece" + p, pieces);
			Wire.Obj("BG", piece.transform).AddComponent<MeshRenderer>();
			for (int i = 0; i < TilesPerPiece; i++) Tile("tile", piece.transform, i);
			map.pieces.Add(piece);
		}

		Buttonlives lives = Wire.Obj("lives_btn", scene).AddComponent<Buttonlives>();
		lives.gameObject.AddComponent<BoxCollider>();
		Wire.Fill(lives);
		Button("SpinWheelBtn", scene);
		Button("gem", scene);
		DailyChallenge_timer timer = Wire.Obj("DailyChallengeTimer", scene).AddComponent<DailyChallenge_timer>();
		// A 24 for maintime, as on the spin wheel's Dailynew.
		timer.maintime = 24;
		Wire.Fill(timer);
		FacebookButton("InviteFriends", scene, f => { f.InviteOnly = true; f.ShouldBeActive = true; });
		FBMessageButton messages = Wire.Obj("FBMessages", scene).AddComponent<FBMessageButton>();
		messages.CounterTxt = Wire.Text("messages_count", messages.transform);
		ChallengeMap(shop.dailyChallengeHolder.transform);
	}

	/// <summary>Challenge level slots: the level, its number and its reward.</summary>
	static GameObject ChallengePiece(string name, Transform parent)
	{
		GameObject piece = Wire.Obj(name, parent);
		// Five slots stacked 2 units apart on y, each with a tappable level, its number label
		// (starting at "1") and a reward label.
		for (int i = 0; i < 5; i++)
		{
			Transform slot = Wire.Obj("slot" + i, piece.transform).transform;
			slot.localPosition = new Vector3(0, i * 2, 0);
			GameObject level = Wire.Obj("level", slot);
			level.AddComponent<MeshRenderer>();
			level.AddComponent<BoxCollider>();
			level.AddComponent<LoadThisLevel>();
			Wire.Text("Lev_No", slot, "1");
			Wire.Text("reward_txt", slot);
		}
		return piece;
	}

	static void ChallengeMap(Transform holder)
	{
		Transform all = Wire.Obj("AllLevels", holder).transform;
		ChallengeModeCam cam = Wire.Obj("ChallengeCam", holder).AddComponent<ChallengeModeCam>();
		cam.pieces.Add(ChallengePiece("dc_piece0", all));
		// The theme is built with no parent and turned into a prefab, so it stays out of the
		// challenge holder.
		cam.Themes = new[] { Runtime.Prefab(ChallengePiece("dc_theme", null)) };
		// The camera gets a path distance of 10.
		cam.PathDistance = 10;
	}
}
