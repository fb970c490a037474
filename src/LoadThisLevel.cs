/*
 * Handles taps on level-selection buttons and on the quit and skip buttons, and shows each level
 * button's lock state and stars from saved PlayerPrefs progress. OnMouseDown branches on the
 * object's name; any button other than the quit and skip ones reads its level number from a
 * TextMesh and stores it in the static lvlnum and BalaLevelParserXML.currentLevel. It then opens
 * the target board if lives remain and the level is unlocked. While an instance is enabled, it
 * listens to farm_levelSelection.lvlUnlockSetupEvent and refreshes its lock material and stars
 * each time that event fires.
 */
using System.Threading;
using UnityEngine;
using Parse;

public class LoadThisLevel : MonoBehaviour {

	public bool isLocked;
	public bool isDisabled ;
	public int clevel; 
	public bool isLockedDcm;
	public int clevelDcm; 
	AudioSource MyAudioSource;
	public int CurrentLevelNumber = (-1);
	public static LoadThisLevel mee;
	public static int lvlnum;
	/// <summary>
	/// Read through JMFUtils on every access, not cached in this class.
	/// </summary>
	static GameManager gm {get { return JMFUtils.gm; }}
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable means only active buttons refresh on the
	/// event.
	/// </summary>
	void OnEnable() {
		farm_levelSelection.lvlUnlockSetupEvent	+= lvlsUnlockSetupEventHandler;
	}
	void OnDisable() {
		farm_levelSelection.lvlUnlockSetupEvent	-= lvlsUnlockSetupEventHandler;
	}

	void  OnMouseDown (){

		// Clicks are ignored while the parser's gate is closed; otherwise RestrictButtonClick is
		// started on the parser's instance before this click is handled.
		if (!BalaLevelParserXML.CanClick)
			return;
		
		BalaLevelParserXML.mee.StartCoroutine(	BalaLevelParserXML.mee.RestrictButtonClick());
		// Both names open the quit board, but only "Back to Menu" also resets the character
		// animation and moves and scales the character.
		if (name == "Back to Menu" || name == "OK Button") {
			PopUpNavigator.mee.quitHolder.SetActive (true);
			iTween.ScaleTo (PopUpNavigator.mee.quitboard.gameObject, iTween.Hash ("x", 3.12f, "y", 3.12f, "time", 0.5f));
				if (name == "Back to Menu") {
				gameConfigs.ismoreGamesShowing=true;
					gm.HumanCharacter.GetComponent<Animator> ().SetInteger ("char_anim", 0);
					iTween.MoveTo (gm.HumanCharacter.gameObject, iTween.Hash ("x", -0.4f, "y", -0.39f, "z", -47));
					iTween.ScaleTo (gm.HumanCharacter.gameObject, iTween.Hash ("x", 50, "y", 50, "z", 50));
				}

		} else if (name == "skip") {

			BalaLevelParserXML.Dummies_ShowHelp = false;
			gm.transparentBg.SetActive (false);
			gm.NewUserHelpa.SetActive (false);

		} else {
		if (!isDisabled) {
			// Non-short-circuit & on two bools evaluates both sides and gives the same result as
			// &&.
			if (isLocked == false & BalaLevelParserXML.GameIsReadyToplay == true) {

					// A saved new-user count below 1 hides the help holder and slides the help
					// items and pointer away.
					if (PlayerPrefs.GetInt (StoreManager.NewUSer_count) < 1) {
						Farm_shop.mee.Help_holder.SetActive(false);
                        iTween.MoveTo(Farm_shop.mee.help_itemsNewuser[0].gameObject, iTween.Hash("x", -376.7323f, "time", 0.2f, "islocal", true));
                        iTween.MoveTo(Farm_shop.mee.help_itemsNewuser[1].gameObject, iTween.Hash("z", 9.950551f, "time", 0.2f, "islocal", true));
                        iTween.MoveTo(Farm_shop.mee.help_itemsNewuser[2].gameObject, iTween.Hash("z", 9.823778f, "time", 0.2f, "islocal", true));
						iTween.MoveTo (Farm_shop.mee.lcPointer.gameObject, iTween.Hash ("z", -1, "time", 0.2f,"islocal", true));
					}
					if (farm_levelSelection.GameFx_sound == true) {

					MyAudioSource.clip = AllGameSounds.mee.ButtonSound2;
					MyAudioSource.Play ();

			}
				// In challenge mode the number comes from the sibling "Lev_No" under the parent,
				// so a "Lev_No" text of 4 gives lvlnum 1003. Otherwise the first child TextMesh is
				// used. int.Parse throws if the text is not an integer.
				if (LcontrollerNew.isChallengemode) {

					lvlnum = int.Parse (gameObject.transform.parent.FindChild ("Lev_No").GetComponent<TextMesh> ().text);// 999 to make difference in challenge mode
					lvlnum = 999 + lvlnum;
					Farm_shop.mee.dailyChallengeHolder.SetActive(false);
				} else {
					lvlnum = int.Parse (gameObject.GetComponentInChildren<TextMesh> ().text);
				}
				BalaLevelParserXML.currentLevel = lvlnum;

				// With no lives the life page is shown instead. In normal mode, if 5 levels are
				// unlocked and level 6 is tapped, only the sound plays and currentLevel is still
				// set to 6.
				if (StoreManager.NoOfLives > 0) {
						
						if (BalaLevelParserXML.currentLevel <= PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr) || LcontrollerNew.isChallengemode) {
							
							iTween.PunchScale (gameObject, new Vector3 (0.3f, 0.4f, 1), 0.6f);
							showthings ();
						}
					} else {
						Buttonlives.obj.ShowLifepage ();
					}

				
					}
		}
			}

	}





	/// <summary>
	/// Level 1 and any level up to the saved daily-challenge count are unlocked. The highest
	/// unlocked level is locked again when next was clicked and the max level was played. Locked
	/// buttons lose their collider and fade to 0.2, so they can't be tapped.
	/// </summary>
	public void CheckChallengeLocks()
	{
		clevelDcm = int.Parse (transform.parent.FindChild ("Lev_No").GetComponent<TextMesh> ().text);
		if (clevelDcm == 1) {
			isLockedDcm = false;
		}
		if ((clevelDcm <= PlayerPrefs.GetInt (StoreManager.levelsUnlockedDaillyChallenge)) || (clevelDcm == 1)) {
			isLockedDcm = false;
		} else {
			isLockedDcm = true;
		}
		if ((LController.isnextClicked) && WinningConditions.Maxlevelplayed && clevelDcm == PlayerPrefs.GetInt (StoreManager.levelsUnlockedDaillyChallenge))
		{
			isLockedDcm = true;
		}
		if (!isLockedDcm)//CHALLENGE MODE PART
		{
			gameObject.GetComponent<BoxCollider> ().enabled = true;
			iTween.FadeTo (gameObject, 1, 0.1f);
		} else {
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			iTween.FadeTo (transform.gameObject, 0.2f, 0.1f);
		}
	}

	/// <summary>
	/// Asks the target board to show its elements with the argument 1.
	/// </summary>
	void showthings(){
		TargetBoard.obj.ShowElements (1);

		}

	void  Start ()
	{
		// Stars are only set up in the "farm_levelselection" scene.
		bar.barDisplay = 0f;
		if (Application.loadedLevelName == "farm_levelselection") {
			starSetupFun ();
		}
			MyAudioSource = gameObject.AddComponent<AudioSource>();
			MyAudioSource.playOnAwake = false;
		    
	}
	/// <summary>
	/// Uses the clevel and isLocked values already on the component and forces level 1 unlocked
	/// before picking the material.
	/// </summary>
	public void CheckLocks ()
	{
			if (clevel == 1) {
			isLocked = false;
		}
		if (!isLocked) {

			gameObject.GetComponent<MeshRenderer> ().material = LcontrollerNew.obj.Unlock;
		} else {

			gameObject.GetComponent<MeshRenderer> ().material = LcontrollerNew.obj.Lock;
		}
		
	}
	/// <summary>
	/// Only unlocks: when the saved count is below this button's number, isLocked and the material
	/// stay as they were.
	/// </summary>
	void 	ChecklvlUnlocks ()
	{
		
		if (PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr) >= int.Parse (GetComponentInChildren<TextMesh>().text)) {
				isLocked = false;
				gameObject.GetComponent<MeshRenderer> ().material = LcontrollerNew.obj.Unlock;

				
			}



	}

	/// <summary>
	/// Returns early in challenge mode when the great-grandparent is named "AllLevels".
	/// </summary>
	public void  starSetupFun ()
	{
		if (gameObject.transform.parent.parent != null)
			if (LcontrollerNew.isChallengemode && gameObject.transform.parent.parent.parent.name == "AllLevels")
				return;


		// The saved string holds one character per level at index level-1. For example, with
		// "320", level 1 shows three stars and level 3 ('0') shows none.
		char[] stars =  PlayerPrefs.GetString (StoreManager.levelstarsStr).ToCharArray();
		int ChildTotal=transform.childCount;
		// Each child is tested by name, and the level number is parsed again for each child.
		for (int i = 0; i < ChildTotal; i++) {		
			// Buttons numbered at or above totallevels hide every star. In that branch the loop
			// stops at the first child that isn't Star1, Star2 or Star3.
			if (int.Parse(GetComponentInChildren<TextMesh>().text) >= LcontrollerNew.totallevels)//checking for totallevels so,last level star number will not become invisble
			{
			if (transform.GetChild(i).name == "Star1") {
				
				transform.GetChild (i).gameObject.SetActive (false);
			}
			else if (transform.GetChild(i).name == "Star2") {
				
					transform.GetChild (i).gameObject.SetActive (false);
			}
			else if (transform.GetChild(i).name == "Star3") {
					transform.GetChild (i).gameObject.SetActive (false);
				
			}
			else
				break;
			}
	
            else if (stars [int.Parse (GetComponentInChildren<TextMesh> ().text) - 1] == '1') {
				if (transform.GetChild(i).name == "Star1") {
					transform.GetChild (i).gameObject.SetActive (true);
				} 
				else if (transform.GetChild(i).name == "Star2") {
					transform.GetChild (i).gameObject.SetActive (false);
				}
				else if (transform.GetChild(i).name == "Star3") {
					transform.GetChild (i).gameObject.SetActive (false);
				}
			}
            else if (stars[int.Parse(GetComponentInChildren<TextMesh> ().text) - 1] == '2')
            {
				if(transform.GetChild(i).name=="Star1")
                {
					transform.GetChild (i).gameObject.SetActive (true);
                }
                else if (transform.GetChild(i).name == "Star2")
                {
					transform.GetChild (i).gameObject.SetActive (true);
                }
                else if (transform.GetChild(i).name == "Star3")
                {
					transform.GetChild (i).gameObject.SetActive (false);
                }
            }
            else if(stars[int.Parse(GetComponentInChildren<TextMesh>().text) - 1] == '3')
            {
				if (transform.GetChild(i).name == "Star1")
				{
					transform.GetChild (i).gameObject.SetActive (true);
				}
				else if (transform.GetChild(i).name == "Star2")
				{
					transform.GetChild (i).gameObject.SetActive (true);
				}
				else if (transform.GetChild(i).name == "Star3")
				{
					transform.GetChild (i).gameObject.SetActive (true);
				}
			}
            else
            {
				if (transform.GetChild(i).name == "Star1") {
					transform.GetChild (i).gameObject.SetActive (false);
				}
				else if (transform.GetChild(i).name == "Star2") {
					transform.GetChild (i).gameObject.SetActive (false);
				}
				else if (transform.GetChild(i).name == "Star3") {
					transform.GetChild (i).gameObject.SetActive (false);
				}
			}

		}
	}

	/// <summary>
	/// Runs the unlock check before the star setup.
	/// </summary>
	public void lvlsUnlockSetupEventHandler() {
		ChecklvlUnlocks ();
		starSetupFun ();
	}
}
