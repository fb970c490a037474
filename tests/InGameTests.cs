/*
 * Plays levels opened from the map by the same scene path a player uses. The tests check the
 * starting board, Dallelix pieces, character bombs, win and loss handling, power-ups and pause.
 * OpenLevel starts the game, raises the unlocked count to at least n, sets the coins, opens the
 * map and enters the level. Move swaps rows 7 and 6 in the first column that holds no Dallelix
 * piece or character bomb. A lost level is expected to leave 4 stored lives.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A level played from the map.</summary>
public class InGameTests : GameTest
{
	/// <summary>Opens level n from the map through its target board and TR_Play.</summary>
	static void OpenLevel(int n, int coins = 50)
	{
		StartGame("gameConfigsDllJar");
		// Max keeps a higher unlock count that was already saved, such as the 2 set before
		// OpenLevel(1) in the replay test.
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, System.Math.Max(n, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)));
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, coins);
		OpenMap();
		PlayLevel(n);
	}

	/// <summary>A move away from the Dallelix pieces' column.</summary>
	static void Move()
	{
		// Picks the lowest column from 0 to 6 that no live piece in CharList or CharbombList
		// occupies, using each piece's x cast to int. A null thisPiece counts as absent. First
		// throws if every column is taken.
		int x = Enumerable.Range(0, 7).First(c => WinningConditions.obj.CharList.Concat(WinningConditions.obj.CharbombList).All(p => p.thisPiece == null || (int)p.thisPiece.transform.position.x != c));
		Assert.Equal("swapped", Do("swap " + x + " 7 " + x + " 6"));
	}

	[Fact]
	public void BoardStartsFromTheLevelWithTutorialLabelsAndAnEmptyBar()
	{
		OpenLevel(1);
		GameManager gm = GameManager.mee;
		Assert.True(gm.board.Cast<Board>().All(b => b.isFilled));
		// Piece names carry a number after a space. On level 1 every such number must be below 4.
		Assert.True(gm.board.Cast<Board>().All(b => int.Parse(b.piece.thisPiece.name.Split(' ')[1]) < 4));
		// The piece at [3, 2] is pulled forward to z = -4 with its collider turned off, so it
		// cannot be tapped.
		Transform help = gm.board[3, 2].piece.thisPiece.transform;
		Assert.Equal(-4f, help.position.z);
		Assert.False(help.GetComponent<BoxCollider>().enabled);
		Assert.Equal("+", Text("lolypoptxt"));
		Assert.Contains(ExtraPack.mee.colorchangerPwr.GetComponent<SpriteRenderer>().sprite, gm.pieceTypes[0].skin.Take(5).Select(s => s.GetComponent<SpriteRenderer>().sprite));
		Assert.Equal(0f, Find("Barscale").transform.localScale.x);
		Assert.Equal("15", Text("moves_txt"));
		NoExceptions();
	}

	[Fact]
	public void DallelixClimbsARowEachMoveAndEscapingAtTheTopLosesTheLevel()
	{
		OpenLevel(5);
		Assert.Equal(1, WinningConditions.obj.CharsOnboard);
		Transform dallelix = WinningConditions.obj.CharList[0].thisPiece.transform;
		Assert.Equal(0f, dallelix.position.y);
		Move();
		Assert.Equal(1f, dallelix.position.y);
		Assert.Equal(21, WinningConditions.obj.allowedMoves);
		// Each move lifts the Dallelix one row: one move puts it at y = 1, six more at y = 7, and
		// the next move lets it escape.
		for (int i = 0; i < 6; i++) Move();
		Assert.Equal(7f, dallelix.position.y);
		Move();
		Assert.True(WinningConditions.obj.DallelixCharEscaped);
		Wait(3);
		Assert.True(Active("LevelFail"));
		Assert.Equal(4, PlayerPrefs.GetInt(StoreManager.TotalLifes));
	}

	[Fact]
	public void CharacterBombCountsDownThenBlasts()
	{
		// The bomb starts at 5 and drops by one per move. Four moves leave 1 and the fifth leaves
		// 0. A second later the bomb is destroyed, this counts as an escape, and the level fails.
		OpenLevel(6);
		BombTextt bomb = WinningConditions.obj.CharbombList[0].thisPiece.GetComponent<BombTextt>();
		Assert.Equal("5", bomb.MyText.text);
		for (int i = 0; i < 4; i++) Move();
		Assert.Equal("1", bomb.MyText.text);
		Move();
		Assert.Equal("0", bomb.MyText.text);
		Wait(1);
		Assert.True(bomb == null);
		Assert.True(WinningConditions.obj.DallelixCharbombEscaped);
		Wait(2);
		Assert.True(Active("LevelFail"));
		Assert.Contains("END GAME POPUP", Log);
		Assert.Equal(4, PlayerPrefs.GetInt(StoreManager.TotalLifes));
	}

	[Fact]
	public void ReachingTheTargetWinsSavesStarsOpensTheNextLevelAndReportsToPlayGames()
	{
		OpenLevel(1);
		// A score of 300 gives two stars and a bar width of 45. A second 300 reaches 600 and wins
		// the level.
		Do("score 300");
		Assert.Equal(2, bar.StarCount);
		Assert.Equal(45f, Find("Barscale").transform.localScale.x, 2);
		Do("score 300");
		Wait(3);
		Assert.True(Active("level_cleared"));
		Assert.Equal("600", Text("levelScore"));
		Assert.Equal('3', PlayerPrefs.GetString(StoreManager.levelstarsStr)[0]);
		Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.Equal(600, PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES)[0]);
		Assert.Contains(GSConfig.Achievements[0], Prime31.PlayGameServices.Achievements);
		Assert.Equal(50, Prime31.PlayGameServices.Scores[GSConfig.LB_1]);

		Tap("LC_Close");
		RunTo("farm_levelselection");
		Wait(3);
		// After the win, the map's moving icon sits on Level2 and its board opens without a tap.
		Assert.Equal(Find("Level2").transform.position.x, Find("MovingIcon").transform.position.x, 2);
		Assert.True(Active("target_board"));
		Assert.Equal("LEVEL 2", Text("Level_txt"));
		Wait(1);
		Tap("TR_Play");
		RunTo("InGame");
		Wait(0.5f);
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.Equal(0, bar.StarCount);
		NoExceptions();
	}

	[Fact]
	public void ReplayWithFewerStarsKeepsTheLevelsBestStars()
	{
		StartGame("gameConfigsDllJar");
		// Level 1 already holds 3 stars. Winning it again with 200 must leave that first star
		// digit at 3.
		PlayerPrefs.SetString(StoreManager.levelstarsStr, "3");
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 2);
		OpenLevel(1);
		Do("score 200");
		for (int i = 0; i < 15; i++) Move();
		Wait(3);
		Assert.True(Active("level_cleared"));
		Assert.Equal('3', PlayerPrefs.GetString(StoreManager.levelstarsStr)[0]);
	}

	[Fact]
	public void OutOfMovesOffersKeepPlayingForCoinsElseTheLevelFailsAndALifeIsLost()
	{
		// The player has 200 coins. Continuing costs 75, leaving 125, and gives 5 more moves.
		OpenLevel(1, 200);
		for (int i = 0; i < 15; i++) Move();
		Wait(1);
		Assert.True(Active("NoMoves"));
		Assert.Equal("swap refused", Do("swap 0 7 0 6"));
		Tap("keepmoving");
		Assert.False(Active("NoMoves"));
		Assert.Equal(125, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal(5, WinningConditions.obj.allowedMoves);
		for (int i = 0; i < 5; i++) Move();
		Wait(1);
		Tap("endgame");
		Wait(2);
		Assert.True(Active("LevelFail"));
		Assert.Equal(4, PlayerPrefs.GetInt(StoreManager.TotalLifes));

		Tap("Retry_btn");
		// Up to 100 frames are run until InGame unloads; only then does RunTo wait for it to load
		// again. RunTo alone would stop at once, because InGame would still be the loaded scene.
		for (int i = 0; i < 100 && Application.loadedLevelName == "InGame"; i++) Runtime.Step(Program.Step);
		RunTo("InGame");
		Wait(0.5f);
		Assert.Equal(15, WinningConditions.obj.allowedMoves);
		NoExceptions();
	}

	[Fact]
	public void PowerUpsShowInfoWhenLockedAreBoughtWithCoinsSelectedAndUnlockByLevel()
	{
		OpenLevel(1, 100);
		Tap("loly_pwr");
		Assert.Equal("Unlocks at level 9", Text("Info_txt"));
		Assert.False(Active("Ingame_Ok_btn"));
		Do("key Escape");
		Assert.False(Active("InGame_conformation"));

		// Once lock 0 is set, buying with 100 coins costs 50 and gives 3 uses. Tapping the
		// power-up then selects it, and tapping again deselects it.
		PlayerPrefs.SetInt(StoreManager.powerUpsLocked[0], 1);
		Tap("loly_pwr");
		Assert.Equal("Need 50 Coins to buy the powerup.", Text("Info_txt"));
		Tap("Ingame_Ok_btn");
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.powerUpsCount[0]));
		Assert.Equal("3", Text("lolypoptxt"));
		Tap("loly_pwr");
		Assert.Equal("loly_pwr", Extrapack_btns.selectedPowerIs);
		Tap("loly_pwr");
		Assert.Equal("None", Extrapack_btns.selectedPowerIs);

		// With progress raised to 10 and lock 5 cleared, the next start of a level unlocks
		// power-up 5 with 2 uses. The test sees this after quitting to the map and replaying level
		// 1.
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 10);
		PlayerPrefs.SetInt(StoreManager.powerUpsLocked[5], 0);
		Tap("pause_btn"); Wait(1);
		Tap("Back to Menu");
		Tap("quit_yes");
		Wait(1);
		Tap("LF_Close");
		RunTo("farm_levelselection");
		Wait(2.1f);
		PlayLevel(1);
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.powerUpsLocked[5]));
		Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.powerUpsCount[5]));
		Assert.Equal("2", Text("chocoplustxt"));
	}

	[Fact]
	public void PauseStopsMovesAndQuittingFailsTheLevel()
	{
		OpenLevel(1);
		Tap("pause_btn");
		Assert.True(GameManager.gamePaused);
		Assert.Equal("swap refused", Do("swap 0 7 0 6"));
		Tap("pause_btn");
		Assert.Equal("swapped", Do("swap 0 7 0 6"));
		// Back to Menu takes taps only while the pause menu is open.
		Assert.Equal("Back to Menu takes no taps", Do("click Back to Menu"));
		Tap("pause_btn"); Wait(1);
		Tap("Back to Menu");
		Assert.True(Active("quitHolder"));
		Tap("quit_no");
		Wait(0.5f);
		Assert.False(Active("quitHolder"));
		Assert.Equal("swapped", Do("swap 0 7 0 6"));
		Tap("pause_btn"); Wait(1);
		Tap("Back to Menu");
		Tap("quit_yes");
		Wait(2);
		Assert.True(Active("LevelFail"));
		Assert.Equal(4, PlayerPrefs.GetInt(StoreManager.TotalLifes));
	}
}
