/*
 * Shows an exit prompt whose form depends on the loaded scene. In InGame, during active play with
 * no fail, clear, game-over or no-moves popup up, it opens the quit board, tweens the character
 * and pauses; in farm_menu it only turns on the exit camera. Hiding clears the showing flag,
 * resumes play through QuitIngame_NO on the in-game path, then turns the camera off.
 */
using UnityEngine;

public class ExitU5 : MonoBehaviour
{
	public GameObject Exitcam;
	public GameObject ExitQuitTint;
	public static  ExitU5 obj;
	void Awake ()
	{
		obj = this;
	}

	void Start ()
	{
		// Starts hidden; only showNewExitU5 in farm_menu turns the camera on.
		Exitcam.SetActive (false);
	}

	public void showNewExitU5 ()
	{
		Debug.Log ("---- showNewExitU5-----");
		if (Application.loadedLevelName == "InGame" && GameObject.Find ("LevelFail") == null && GameObject.Find ("level_cleared") == null && !WinningConditions.obj.isGameOver && !WinningConditions.showNoMovesPopup && GameManager.mee.gameState == GameState.GameActive) {
			gameConfigs.ismoreGamesShowing=true;
			PopUpNavigator.mee.quitHolder.SetActive (true);
			iTween.ScaleTo (PopUpNavigator.mee.quitboard.gameObject, iTween.Hash ("x", 3.12f, "y", 3.12f, "time", 0.5f));
			GameManager.mee.HumanCharacter.GetComponent<Animator> ().SetInteger ("char_anim", 0);
			iTween.MoveTo (GameManager.mee.HumanCharacter.gameObject, iTween.Hash ("x", -0.4f, "y", -0.39f, "z", -47f));
			iTween.ScaleTo (GameManager.mee.HumanCharacter.gameObject, iTween.Hash ("x", 50, "y", 50, "z", 50));
			GameManager.Ispause = true;
			GameManager.gamePaused=true;
		} else if (Application.loadedLevelName == "farm_menu") {
			Exitcam.gameObject.SetActive (true);
		}
	}

	public void hideNewExitU5 ()
	{
		Debug.Log ("---- hideNewExitU5-----");
		gameConfigs.ismoreGamesShowing=false;
		// An inactive exit camera marks the in-game path, because showNewExitU5 turns the camera
		// on only in farm_menu.
		if (Application.loadedLevelName == "InGame" && !Exitcam.activeInHierarchy && GameManager.mee.gameState == GameState.GameActive) {
			onMouseDownFun.mee.QuitIngame_NO ();
			GameManager.gamePaused=false;
		}


		Exitcam.SetActive (false);
	}
}
