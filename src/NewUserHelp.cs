/*
 * Sets up tutorial state for the level being loaded. Start picks help settings from
 * LoadThisLevel.lvlnum: for listed levels it marks help unfinished, sets helpCount to 3, chooses a
 * CurrenthelpNumber, and brings chosen board pieces or panels forward by setting their z to -3 or
 * -4. A second switch on the parsed level's showhelp value can then override the help number. The
 * state lives in static fields, and the static mee points at the latest instance.
 */
using UnityEngine;

public class NewUserHelp : MonoBehaviour {
	public Sprite[] arrowsTexture;

	public Sprite[] messageTexture;

	public GameObject[] Message_go;

	public GameObject arrowdirection ;

	public GameObject messagebox ;

	public GameObject okbtn ;

	/// <summary>
	/// Starts true; Start sets it false for each level or showhelp value that has help.
	/// </summary>
	public static bool HelpFinshed = true;
	public static int helpCount;
	public static NewUserHelp mee;
	/// <summary>
	/// Index of the current help step; Start resets it to 0 and then may set a level value, such as
	/// 49 for level 2.
	/// </summary>
	public static int CurrenthelpNumber;

	public Transform[] highlightobjects;

	public GameObject Frame;
	
	/// <summary>
	/// Reads the board manager through JMFUtils.gm; each board[a,b] cell gives the piece and panel
	/// objects moved below.
	/// </summary>
	static GameManager gm {
		get {
			return JMFUtils.gm;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		mee = this;


		CurrenthelpNumber = 0;

		// Levels with help are 1 to 6, 8, 9, 11, 13 and 15 to 18; any other level keeps the 0 set
		// above and leaves the other statics unchanged.
		switch (LoadThisLevel.lvlnum) {
		case 1:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 0;
			// Level 1 lists four pieces, and its loop also disables each piece's BoxCollider,
			// which no other level does.
			highlightobjects = new Transform[] { 
			 gm.board[3,2].piece.thisPiece.transform,
			 gm.board[4,2].piece.thisPiece.transform,
			 gm.board[4,3].piece.thisPiece.transform,
			 gm.board[4,4].piece.thisPiece.transform
			};

			for(int i=0 ; i<highlightobjects.Length ; i++)
				{
					// Only z changes, so each piece keeps its position on screen.
					highlightobjects[i].position = new Vector3(highlightobjects[i].position.x, 
																highlightobjects[i].position.y,
																-4);
					highlightobjects[i].GetComponent<BoxCollider>().enabled=false;
					}

			break;

		case 2:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 49;
			highlightobjects = new Transform[] { 
				gm.board[3,3].piece.thisPiece.transform,
				gm.board[4,5].piece.thisPiece.transform,
				gm.board[4,4].piece.thisPiece.transform,
				gm.board[4,3].piece.thisPiece.transform,
				gm.board[4,2].piece.thisPiece.transform
			};
			
			for(int i=0 ; i<highlightobjects.Length ; i++)
			{
				// Every listed piece goes to z -3 first, then entries 0 and 3 move on to -4, so
				// the highlighted set uses two depths.
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
				                                           highlightobjects[i].position.y,
				                                           -3);
				if(i == 0 || i == 3){
					highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
					                                           highlightobjects[i].position.y,
					                                           -4);
				}
			}
			
			break;

		case 3:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 7;
			highlightobjects = new Transform[] { 
				gm.board[3,5].piece.thisPiece.transform,
				gm.board[3,4].piece.thisPiece.transform,
				gm.board[3,3].piece.thisPiece.transform,
				gm.board[3,2].piece.thisPiece.transform,
				gm.board[4,3].piece.thisPiece.transform,
				gm.board[5,3].piece.thisPiece.transform
			};
			
			for(int i=0 ; i<highlightobjects.Length ; i++)
			{
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
				                                           highlightobjects[i].position.y,
				                                           -3);
				// Same two-depth scheme as level 2, with entries 2 and 3 at -4.
				if(i == 3 || i == 2){
					highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
					                                           highlightobjects[i].position.y,
					                                           -4);
				}
			}
			
			break;

		case 4:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 15;
			highlightobjects = new Transform[] { 
				gm.board[1,2].piece.thisPiece.transform,
				gm.board[2,2].piece.thisPiece.transform,
				gm.board[3,2].piece.thisPiece.transform,
				gm.board[4,2].piece.thisPiece.transform,
				gm.board[5,2].piece.thisPiece.transform,
				gm.board[3,3].piece.thisPiece.transform
			};
			
			for(int i=0 ; i<highlightobjects.Length ; i++)
			{
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
				                                           highlightobjects[i].position.y,
				                                           -3);
				// Here entries 2 and 5, the pieces at board[3,2] and board[3,3], take -4.
				if(i == 5 || i == 2){
					highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
					                                           highlightobjects[i].position.y,
					                                           -4);
				}
			}
			

			break;

		case 5:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 19;
			highlightobjects = new Transform[] { 
				gm.board[1,6].piece.thisPiece.transform,
				gm.board[1,5].piece.thisPiece.transform
			};
			
			for(int i=0 ; i<highlightobjects.Length ; i++)
			{
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
				                                           highlightobjects[i].position.y,
				                                           -4);
				
			}
			

			break;

		case 11:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 24;
			highlightobjects = new Transform[] { 
				gm.board[3,4].piece.thisPiece.transform
			};
			
			for(int i=0 ; i<highlightobjects.Length ; i++)
			{
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
				                                           highlightobjects[i].position.y,
				                                           -4);
				
			}

			break;

		// Level 15 moves a cell's back panel instead of a piece and leaves highlightobjects as set
		// in the inspector.
		case 15:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 25;
			
			gm.board[1,3].panel.backPanel.transform.position = new Vector3(gm.board[1,3].panel.backPanel.transform.position.x , 
			                                           gm.board[1,3].panel.backPanel.transform.position.y,
			                                           -3);


			break;

		// Levels 8, 9 and 6 set only the help state and move nothing.
		case 8:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 26;


			break;

		case 17:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 27;

			// Level 17 brings the front panel of board[3,4] to z -3.
			gm.board[3,4].panel.frontPanel.transform.position = new Vector3(gm.board[3,4].panel.frontPanel.transform.position.x , 
			                                                          gm.board[3,4].panel.frontPanel.transform.position.y,-3);
			break;


		case 18:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 28;
			highlightobjects = new Transform[] { 
				gm.board[3,4].piece.thisPiece.transform
			};
			
			for(int i=0 ; i<highlightobjects.Length ; i++)
			{
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
				                                           highlightobjects[i].position.y,
				                                           -4);
				
			}


			break;

		case 9:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 29;


			break;

		case 13:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 41;
			highlightobjects = new Transform[] { 
				gm.board[3,0].piece.thisPiece.transform
			};
			
			for(int i=0 ; i<highlightobjects.Length ; i++)
			{
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
				                                           highlightobjects[i].position.y,
				                                           -4);
				
			}


			break;

		case 6:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 43;


			break;

		case 16:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 47;
			highlightobjects = new Transform[] { 
				gm.board[3,2].piece.thisPiece.transform
			};
			
			for(int i=0 ; i<highlightobjects.Length ; i++)
			{
				highlightobjects[i].position = new Vector3(highlightobjects[i].position.x , 
				                                           highlightobjects[i].position.y,
				                                           -4);
				
			}


			break;







		}


		// Runs after the level switch, so a showhelp value from 500 to 503 replaces any help
		// number chosen above with 56; other values keep it.
		switch (MironoLevelParserXML.currentLevelVo.showhelp) {
		case 500:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 56;
				break;

		case 501:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 56;
			break;

		case 502:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 56;
			break;

		case 503:
			HelpFinshed = false;
			helpCount = 3;
			CurrenthelpNumber = 56;
			break;
		}
	}
	

	/// <summary>
	/// Each new press of the first mouse button is passed on with its screen position.
	/// </summary>
	void Update(){

		if(Input.GetMouseButtonDown(0)){

			MouseClick(Input.mousePosition);
		
		}

	}

	void MouseClick(Vector3 mousePos){

	

	}	
	
}
