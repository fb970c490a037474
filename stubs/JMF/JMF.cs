// Stand-in for the "JMF" match-3 framework (a game engine: plain stand-in). It builds the board
// from the current level when the InGame scene starts, places the level's Dallelix pieces, spends
// the chosen pre-game boosters, takes the player's swaps (from the host), tells WinningConditions a
// move was used, then stabilizes every filled Board. It has no matching rules: the points a move
// scores come from the host.
using System.Collections.Generic;
using UnityEngine;

public static class JMFUtils
{
	public static GameManager gm;
	public static WinningConditions wc;
}

public class GameManager : MonoBehaviour
{
	public static GameManager mee;
	public static bool gamePaused, Ispause, PlayerMoved;
	public static float BarScaleValue;
	public static int lastShowedpower;

	public int boardWidth = 7, boardHeight = 8;
	public Board[,] board;
	public long score;
	public GameState gameState = GameState.GameActive;
	public PieceDefinition[] pieceTypes;
	public GameObject HumanCharacter, transparentBg, NewUserHelpa, doorObja_shuffle;
	public GameObject[] AllpowerupAnim;
	public AudioPlayer audioScript = new AudioPlayer();
	public AnimScript animScript = new AnimScript();

	void Awake()
	{
		mee = this;
		JMFUtils.gm = this;
		JMFUtils.wc = GetComponent<WinningConditions>();
		PlayerMoved = false;
		BarScaleValue = 0;
		BuildBoard();
		SpendPreGameBoosters();
	}

	/// <summary>The boosters chosen on the target board are taken as the board starts (their pieces aren't placed here).</summary>
	static void SpendPreGameBoosters()
	{
		if (StoreManager.GET_BOOSTER1_SELECTED() > 0) StoreManager.DEDUCT_A_BOOSTER1();
		if (StoreManager.GET_BOOSTER2_SELECTED() > 0) StoreManager.DEDUCT_A_BOOSTER2();
		if (StoreManager.GET_BOOSTER3_SELECTED() > 0) StoreManager.DEDUCT_A_BOOSTER3();
		if (StoreManager.GET_BOOSTER4_SELECTED() > 0) StoreManager.DEDUCT_A_BOOSTER4();
	}

	/// <summary>boardWidth x boardHeight cells, each with a piece of one of the level's types.</summary>
	void BuildBoard()
	{
		LevelVo level = BalaLevelParserXML.currentLevelVo;
		int kinds = Mathf.Clamp(level.activeCandyNums, 1, pieceTypes[0].skin.Length);
		board = new Board[boardWidth, boardHeight];
		for (int x = 0; x < boardWidth; x++)
			for (int y = 0; y < boardHeight; y++)
			{
				Board b = new Board { arrayRef = new[] { x, y }, panel = new BoardPanel() };
				b.panel.backPanel = new GameObject("backPanel " + x + "," + y);
				b.panel.frontPanel = new GameObject("frontPanel " + x + "," + y);
				board[x, y] = b;
				Fill(b, pieceTypes[0], Random.Range(0, kinds));
			}
		List<Board> bottom = new List<Board>();
		for (int x = 0; x < boardWidth; x++) bottom.Add(board[x, 0]);
		Place<Dallelix_charpiece>(level.CharCount, bottom);
		Place<Dallelix_CharBomb>(level.CharBombCount, bottom);
	}

	void Place<T>(int count, List<Board> free) where T : PieceDefinition
	{
		T pd = GetComponent<T>();
		for (int i = 0; i < count && free.Count > 0 && pd != null; i++)
		{
			Board b = free[Random.Range(0, free.Count)];
			free.Remove(b);
			Destroy(b.piece.thisPiece);
			Fill(b, pd, 0);
			pd.onPieceCreated(b.piece);
		}
	}

	void Fill(Board b, PieceDefinition pd, int skin)
	{
		GameObject go = (GameObject)Instantiate(pd.skin[skin]);
		go.name = pd.GetType().Name + " " + skin;
		go.transform.parent = transform;
		go.transform.position = new Vector3(b.arrayRef[0], b.arrayRef[1], 0);
		if (go.GetComponent<BoxCollider>() == null) go.AddComponent<BoxCollider>();
		go.AddComponent<PieceTracker>().gm = this;
		b.pd = pd;
		b.piece = new GamePiece { thisPiece = go, pd = pd };
	}

	/// <summary>The player's move: two neighbouring pieces change places, a move is used, the board stabilizes.</summary>
	public bool PlayerSwap(int x1, int y1, int x2, int y2)
	{
		WinningConditions wc = JMFUtils.wc;
		if (gamePaused || gameState != GameState.GameActive || wc.isGameOver || WinningConditions.showNoMovesPopup || !wc.isTimerGame && wc.allowedMoves <= 0) return false;
		if (System.Math.Abs(x1 - x2) + System.Math.Abs(y1 - y2) != 1 || !Inside(x1, y1) || !Inside(x2, y2)) return false;
		Swap(board[x1, y1], board[x2, y2]);
		PlayerMoved = true;
		Dallelix_charpiece.switchChar = true;
		Dallelix_CharBomb.switchCharbomb = true;
		wc.MoveUsed();
		Stabilize();
		PlayerMoved = false;
		return true;
	}

	bool Inside(int x, int y) { return x >= 0 && y >= 0 && x < boardWidth && y < boardHeight; }

	internal void Swap(Board a, Board b)
	{
		GamePiece p = a.piece; PieceDefinition d = a.pd;
		a.piece = b.piece; a.pd = b.pd;
		b.piece = p; b.pd = d;
		foreach (Board k in new[] { a, b })
			if (k.piece != null) k.piece.thisPiece.transform.position = new Vector3(k.arrayRef[0], k.arrayRef[1], 0);
	}

	/// <summary>onBoardStabilize for every filled Board, each once with the piece it held.</summary>
	void Stabilize()
	{
		List<KeyValuePair<Board, PieceDefinition>> filled = new List<KeyValuePair<Board, PieceDefinition>>();
		foreach (Board b in board) if (b.isFilled) filled.Add(new KeyValuePair<Board, PieceDefinition>(b, b.pd));
		foreach (var f in filled) if (f.Key.pd == f.Value) f.Value.onBoardStabilize(f.Key);
	}

	/// <summary>The points the engine's matches would award (from the host): they fill the star bar.</summary>
	public void AddScore(int points)
	{
		float before = BarScaleValue;
		score += points;
		BarScaleValue = BalaLevelParserXML.currentLevelVo.score > 0 ? (float)score / BalaLevelParserXML.currentLevelVo.score : 0;
		if (bar.obj)
		{
			if (before < 0.3f && BarScaleValue >= 0.3f) bar.obj.ShowOneStar();
			if (before < 0.5f && BarScaleValue >= 0.5f) bar.obj.ShowTwoStar();
			if (before < 0.85f && BarScaleValue >= 0.85f) bar.obj.ShowThreeStar();
		}
		if (bar.bars)
		{
			Vector3 fill = bar.bars.transform.localScale;
			fill.x = Mathf.Min(BarScaleValue, 1) * bar.barwidth;
			bar.bars.transform.localScale = fill;
		}
		JMFUtils.wc.ScoreChanged();
	}

	/// <summary>Pause toggles: the pause button stops the board, pressing it again resumes.</summary>
	public void CheckPause()
	{
		gamePaused = !gamePaused;
		Ispause = gamePaused;
	}
}

public class BoardPanel
{
	public GameObject backPanel, frontPanel;
}

public class Board
{
	public int[] arrayRef;
	public GamePiece piece;
	public PieceDefinition pd;
	public BoardPanel panel;
	public bool isFilled { get { return piece != null && piece.thisPiece != null; } }

	public void forceDestroyBox()
	{
		if (!isFilled) return;
		Object.Destroy(piece.thisPiece);
		piece = null;
		pd = null;
	}
}

public class GamePiece
{
	public GameObject thisPiece;
	public PieceDefinition pd;
}

public class PieceDefinition : MonoBehaviour
{
	public GameObject[] skin;
	public bool isSpecial, isDestructible = true;
	protected GameManager gm { get { return JMFUtils.gm; } }
	public virtual void onPieceCreated(GamePiece gp) { }
	public virtual bool performPower(int[] arrayRef) { return false; }
	public virtual bool powerMatched(int posX1, int posY1, int posX2, int posY2, bool execute, PieceDefinition thisPd, PieceDefinition otherPd) { return false; }
	public virtual bool matchConditions(int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR) { return false; }
	public virtual void onPlayerClick(Board board) { }
	public virtual void onBoardStabilize(Board board) { }
}

/// <summary>Follows a piece on the board; CyvizaSwap moves it to another cell.</summary>
public class PieceTracker : MonoBehaviour
{
	public GameManager gm;
	public void CyvizaSwap(int[] from, int[] to)
	{
		if (to[1] < gm.boardHeight) gm.Swap(gm.board[from[0], from[1]], gm.board[to[0], to[1]]);
	}
}

public class AudioPlayer
{
	public SoundFx badMoveSoundFx = new SoundFx("badMove"), treasureCollectedFx = new SoundFx("treasureCollected"), convertingSpecialFx = new SoundFx("convertingSpecial");
}

public class SoundFx
{
	readonly string name;
	public SoundFx(string name) { this.name = name; }
	public void play() { if (farm_levelSelection.GameFx_sound) Debug.Log("[sound] " + name); }
}

public class AnimScript
{
	public void doAnim(animType type, int x, int y, int z) { Debug.Log("[anim] " + type + " at " + x + "," + y); }
}
