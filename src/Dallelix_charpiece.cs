/*
 * Defines an escaping character piece that never matches or fires a power and is counted in the
 * winning conditions when created. Once switchChar is set, each stable board without the
 * transparent overlay moves it up one row through PieceTracker.CyvizaSwap, with a punch animation
 * and the bad-move sound. When it stabilizes on the top row it escapes: if Charcheckgotofail
 * allows, moves and time drop to zero, the piece rises and flies off, and gameOver starts.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("JMF/Pieces/Dallelix_charpiece")]
public class Dallelix_charpiece : PieceDefinition {
	public static bool Charcheckgotofail=true;
	private WinningConditions	wc			{ get { return JMFUtils.wc; } }
	private int[] tempArray2 = new int[2];
	public static  bool switchChar;
	public static bool ReadyForDie;
	public static  bool MoveChar;

	public override void onPieceCreated(GamePiece gp) {
		// Creating a piece resets the shared static flags, so a new piece starts unswitched.
		ReadyForDie =false;
		switchChar=false;
		wc.CharList.Add (gp);
		wc.CharsOnboard++;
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
	void checkTocallFail(Board board)
	{ 
		if(Charcheckgotofail)
		{
			JMFUtils.wc.DallelixCharEscaped =true;
			JMFUtils.wc.allowedMoves = 0;
			JMFUtils.wc.TimeGiven = 0;
			iTween.MoveTo(board.piece.thisPiece.gameObject,
			              board.piece.thisPiece.transform.position+new Vector3(0,2,0),.8f);
			iTween.MoveTo(board.piece.thisPiece.gameObject,iTween.Hash("x",4,"time",.5f,"delay",.8f
			                                                           ));
		
			iTween.ScaleTo(board.piece.thisPiece.gameObject,new Vector3(3,3,3),1f);
			StartCoroutine(WinningConditions.obj.gameOver(true,0.5f));
		}
		// Restoring true afterwards means clearing the flag elsewhere suppresses only the next
		// escape.
		Charcheckgotofail=true;
	}

	public override void onBoardStabilize(Board board) {
		if(board.arrayRef[1] == gm.boardHeight-1 && switchChar)
		{
			Debug.Log (Charcheckgotofail+"make it ready to die");
			ReadyForDie =true;
			if(ReadyForDie)
			{
				checkTocallFail(board);
			}
		}
		else if(!gm.transparentBg.activeInHierarchy && switchChar)
		{
			MoveChar=true;
			ReadyForDie =false;
		// The target is the same column one row higher, so a piece at row 3 moves to row 4.
		tempArray2[0] = board.arrayRef[0];
		tempArray2[1] = board.arrayRef[1]+1;
		iTween.PunchScale(board.piece.thisPiece.gameObject,new Vector3(1,2,1),2f);
		board.piece.thisPiece.GetComponent<PieceTracker>().CyvizaSwap(board.arrayRef,tempArray2);
		gm.audioScript.badMoveSoundFx.play();
		}

	}

}
