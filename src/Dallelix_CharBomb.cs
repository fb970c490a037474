/*
 * Defines a countdown bomb piece that never matches or fires a power, registers itself in the
 * winning conditions' bomb list and shows a count starting at five. After each stable board that
 * follows a player move, the strength held in BombTextt drops by one, unless the shuffle door is
 * open. Once that strength is one or less, the bomb blasts a single time, guarded by the shared
 * DallelixCharbombEscaped flag. In a char game it instead holds at one until the char piece has
 * been switched.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("JMF/Pieces/Dallelix_CharBomb")]
public class Dallelix_CharBomb : PieceDefinition {
	public static bool Charcheckgotofailbomb=true;
	private WinningConditions	wc			{ get { return JMFUtils.wc; } }
	private int[] tempArray;
	private int[] tempArray2 = new int[2];
	int CharmyBombCount = 5;
	public static  bool switchCharbomb;
	public override void onPieceCreated(GamePiece gp) {
		// Each new bomb resets the shared counter to five for its label; later label updates read
		// BombTextt.CharBombStrength instead.
		CharmyBombCount =5;
		wc.CharbombList.Add (gp);	
		gp.thisPiece.GetComponent<BombTextt>().MyText.text = "" + CharmyBombCount;
	}
	
	//=============================================================

	public override bool performPower(int[] arrayRef) {

		return false;
	}
	
	public override bool powerMatched(int posX1, int posY1, int posX2, int posY2, bool execute, PieceDefinition thisPd, PieceDefinition otherPd) {


		return false;
	}
	public override bool matchConditions(int xPos, int yPos, List<Board> linkedCubesX, List<Board> linkedCubesY, List<Board> linkedCubesTRBL, List<Board> linkedCubesTLBR) { return false; }

	public override void onPlayerClick(Board board) {
		board.pd.isSpecial = false;
		board.pd.isDestructible = true;
	}
	void checkTocallFail()
	{ 
		Charcheckgotofailbomb=true;
	}
	IEnumerator blastit(Board board)
	{
		yield return  new WaitForSeconds(.85f);
		gm.board[board.arrayRef[0],board.arrayRef[1]].forceDestroyBox();
		gm.animScript.doAnim(animType.BOMB, board.arrayRef[0], board.arrayRef[1], 0);
		gm.audioScript.treasureCollectedFx.play();
			
	}
	IEnumerator waitForShuffle(Board board)
	{
		
		if(!GameManager.PlayerMoved)
		{
			yield break;
		}

		if(!GameManager.mee.doorObja_shuffle.activeSelf)
		{
			CharmyBombCount--;
			switchCharbomb =false;
			if(board.isFilled)
			{
				board.piece.thisPiece.GetComponent<BombTextt>().CharBombStrength--;
				// The label stops updating below zero, so it never shows a negative count.
				if(board.piece.thisPiece.GetComponent<BombTextt>().CharBombStrength>=0)
				board.piece.thisPiece.GetComponent<BombTextt>().MyText.text = "" + board.piece.thisPiece.GetComponent<BombTextt>().CharBombStrength;
			}
		}
		yield return new WaitForSeconds(0.1f);
	}
	public override void onBoardStabilize(Board board) {
		// While any extra power other than None is selected, both the countdown and the blast are
		// suspended.
		if(Extrapack_btns.selectedPowerIs != "None")
		return;

		if( board.piece.thisPiece.GetComponent<BombTextt>().CharBombStrength <=1 && ! JMFUtils.wc.DallelixCharbombEscaped)
		{
			if(JMFUtils.wc.isCharGame && board.piece.thisPiece.GetComponent<BombTextt>().CharBombStrength ==1 && !Dallelix_charpiece.switchChar)
			{
				return;
			}
			else
			{
			board.piece.thisPiece.GetComponent<BombTextt>().MyText.text = "0";
			iTween.ScaleTo(board.piece.thisPiece.gameObject,iTween.Hash("x",4.5f,"y",4.5f,"easetype",iTween.EaseType.easeOutBounce));
			StartCoroutine(blastit(board));			
			// Sets Charcheckgotofailbomb back to true 1.35 seconds later, after blastit's
			// 0.85-second delayed destroy has run.
			Invoke("checkTocallFail",1.35f);
			// Setting this flag stops later stabilizations from starting a second blast.
			JMFUtils.wc.DallelixCharbombEscaped =true;
			}
		}
		else if(!gm.transparentBg.activeInHierarchy)
		{
			StartCoroutine(waitForShuffle(board));
		}
		if(gm.GetComponent<WinningConditions>().callNewCharbombpiece)
		{

		}

	}
}
