using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's rules: moves (or seconds on timer levels) count down. A full star bar wins at
/// once; when nothing is left, one star or more wins, else the no-moves popup offers to keep
/// playing. Winning the highest open level opens the next one.
/// </summary>
public class WinningConditions : MonoBehaviour {

	public static WinningConditions obj;
	public static bool Maxlevelplayed, showNoMovesPopup;
	public int allowedMoves;
	public float TimeGiven;
	public bool isTimerGame, isCharGame, isGameOver, BoosterOpened, cyvizaGameEnd;
	public bool DallelixCharEscaped, DallelixCharbombEscaped, callNewCharbombpiece;
	public List<GamePiece> CharList = new List<GamePiece>(), CharbombList = new List<GamePiece>();
	public int CharsOnboard;
	public int KeepPlayingMoves = 5, KeepPlayingSeconds = 15;
	public TextMesh[] CoinsTxt;
	public TextMesh movesTxt;
	public AudioSource lvlCompleteSound;
	bool bombHandled;

	void Awake () {
		obj = this;
		JMFUtils.wc = this;
		showNoMovesPopup = false;
		LevelVo level = BalaLevelParserXML.currentLevelVo;
		isTimerGame = level.timebase > 0;
		TimeGiven = level.timebase;
		allowedMoves = level.moves;
		isCharGame = level.CharCount > 0;
		Extrapack_btns powerUps = FindObjectOfType<Extrapack_btns>();
		if (powerUps)
			powerUps.PowerUpsUnlocking();
	}

	void Update () {
		if (isGameOver)
			return;
		if (DallelixCharbombEscaped && !bombHandled) {
			bombHandled = true;
			// After the blast the level ends as the no-moves popup's end button ends it.
			PopUpNavigator.obj.Invoke("OkClicked", 1.5f);
		}
		if (isTimerGame && !GameManager.gamePaused && !showNoMovesPopup && TimeGiven > 0) {
			TimeGiven -= Time.deltaTime;
			if (TimeGiven <= 0) {
				TimeGiven = 0;
				OutOfMoves();
			}
		}
		if (movesTxt)
			movesTxt.text = "" + (isTimerGame ? Mathf.RoundToInt(TimeGiven) : allowedMoves);
	}

	public void MoveUsed () {
		if (isTimerGame)
			return;
		allowedMoves--;
		if (allowedMoves <= 0)
			Invoke("OutOfMoves", 0.5f);
	}

	public void ScoreChanged () {
		if (GameManager.BarScaleValue >= 1 && !isGameOver)
			ShowLevelCompletePopUp();
	}

	void OutOfMoves () {
		if (isGameOver || showNoMovesPopup)
			return;
		if (GameManager.BarScaleValue >= 0.3f) {
			ShowLevelCompletePopUp();
			return;
		}
		showNoMovesPopup = true;
		PopUpNavigator.obj.showNoMovesPop();
	}

	/// <summary>Level won: the next level (or challenge level) opens when this was the highest.</summary>
	public void ShowLevelCompletePopUp () {
		isGameOver = true;
		GameManager.mee.gameState = GameState.GameOver;
		string key = LcontrollerNew.isChallengemode ? StoreManager.levelsUnlockedDaillyChallenge : StoreManager.levelsUnlockedStr;
		if (BalaLevelParserXML.currentLevel >= PlayerPrefs.GetInt(key)) {
			PlayerPrefs.SetInt(key, BalaLevelParserXML.currentLevel + 1);
			// The map's marker walks to a new map level; challenge levels open at once.
			Maxlevelplayed = !LcontrollerNew.isChallengemode;
			if (InitializeParseUser.mee && !LcontrollerNew.isChallengemode)
				InitializeParseUser.mee.saveUserDataToParse(key, BalaLevelParserXML.currentLevel + 1);
		}
		if (farm_levelSelection.GameFx_music && lvlCompleteSound)
			lvlCompleteSound.Play();
		PopUpNavigator.obj.ShowLeveComplete();
	}

	/// <summary>End chosen on the no-moves popup: the level is lost.</summary>
	public void GAMEOVER () {
		showNoMovesPopup = false;
		StartCoroutine(gameOver(true, 0));
	}

	/// <summary>Keep playing: a few more moves, or seconds.</summary>
	public void GAMECONTINUE () {
		showNoMovesPopup = false;
		isGameOver = false;
		if (isTimerGame) TimeGiven += KeepPlayingSeconds;
		else allowedMoves += KeepPlayingMoves;
	}

	/// <summary>Ends the level after delay: lost when failed, else won.</summary>
	public IEnumerator gameOver (bool failed, float delay) {
		isGameOver = true;
		GameManager.mee.gameState = GameState.GameFinalizing;
		yield return new WaitForSeconds(delay);
		GameManager.mee.gameState = GameState.GameOver;
		if (failed) {
			CryAnim();
			PopUpNavigator.obj.ShowLevelFail();
		} else {
			ShowLevelCompletePopUp();
		}
	}

	public void CryAnim () {
		GameManager.mee.HumanCharacter.GetComponent<Animator>().SetInteger("char_anim", 2);
	}

	/// <summary>The power-up popup's OK button.</summary>
	public void HandleCloseCurrentPopupEvent () {
		Extrapack_btns.mee.CloseBoosterPopup();
		BoosterOpened = false;
	}
}
