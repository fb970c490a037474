/*
 * Opens and closes the board shown before a level, and registers it with BackButton so the back
 * key reaches HideTarget. It also keeps the booster locks in line with the saved unlocks. The
 * settings switches write PlayerPrefs, and checkSounds redraws all of them from those saved
 * values. A setting that was never saved counts as on.
 */
using UnityEngine;

/// <summary>
/// The board shown before a level (goals, mission and the four pre-game boosters), the settings
/// switches, and the spin wheel and free-game buttons.
/// </summary>
public class TargetBoard : MonoBehaviour {

	public static TargetBoard obj, mee;
	public static LevelVo PregameValues;
	public int LevelNo;
	public GameObject board;
	public PreGameBoard preGameBoard;
	public TextMesh[] BoostersHave;
	public GameObject[] BoosterPlus, boosterLocks;
	public GameObject rt1, rt2, rt3, rt4;
	public Sprite[] boosterSprites;
	public GameObject SPIN_WHEEL, claimBtn, downloadBtn, freeGamePage, loadingFrndsTxt;
	public GameObject Sound_On, Sound_Off, Music_On, Music_Off, Notification_on, Notification_off, Hint_on, Hint_off;
	public static string NotificationsOn = "NotificationsOn", HintsOn = "HintsOn";

	void Awake () {
		obj = mee = this;
		LevelNo = BalaLevelParserXML.currentLevel;
	}

	/// <summary>Opens the board for the current level with fresh data and no booster chosen.</summary>
	public void ShowElements (int level) {
		Farm_shop.PageNameis = "targetDisplay";
		// The goal data comes from the level argument, while LevelNo is read from
		// BalaLevelParserXML.currentLevel.
		PregameValues = BalaLevelParserXML.getMyBoardColumnsData(level);
		// Clears goals and booster choices left from the previous board before it is shown again.
		Resettarget();
		board.SetActive(true);
		preGameBoard.CheckLevelData();
		LevelNo = BalaLevelParserXML.currentLevel;
		preGameBoard.ShowButtons(0.3f);
		CheckBoosters();
		BackButton.Instance.Add(board);
		// Each call adds one subscription, and each HideTarget that gets past its guard removes
		// one.
		BackButton.CloseCurrentPopupEvent += HideTarget;
		if (parseScoreLoaderScript.obj)
			parseScoreLoaderScript.obj.getAllScoresFromParse(LevelNo);
	}

	public void HideTarget () {
		// Does nothing unless the board is the popup on top, so a back press meant for another
		// popup leaves it open.
		if (BackButton.CurrentPopup != board)
			return;
		board.SetActive(false);
		Farm_shop.PageNameis = "LevelSelction";
		if (SliderControlHorizontal.mee)
			SliderControlHorizontal.mee.HideMe();
		// Removing the board first means CurrentPopup below is the popup underneath it.
		BackButton.Instance.Remove();
		BackButton.CloseCurrentPopupEvent -= HideTarget;
		// A challenge level's board: the challenge map it hid is closed too.
		if (BackButton.CurrentPopup == Farm_shop.mee.dailyChallengeHolder)
			Farm_shop.mee.closeDailyChallenge();
	}

	/// <summary>Each booster shows its count or "+", and a lock until its level.</summary>
	public void CheckBoosters () {
		if (BoosterPanel.obj)
			BoosterPanel.obj.SetBoosterContainsText();
		for (int i = 0; i < boosterLocks.Length; i++)
			boosterLocks[i].SetActive(PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[i]) < 1);
	}

	public void Resettarget () {
		rt1.SetActive(false);
		rt2.SetActive(false);
		rt3.SetActive(false);
		rt4.SetActive(false);
		StoreManager.isBooster1_selected = StoreManager.isBooster2_selected = StoreManager.isBooster3_selected = StoreManager.isBooster4_selected = 0;
		PreGameBoard.myCountt = 0;
		// Destroy takes effect at the end of the frame, so removing children while enumerating
		// them is fine here.
		foreach (Transform goal in preGameBoard.TargetsHolder.transform)
			Destroy(goal.gameObject);
	}

	public void SoundOn () { SetSound(true); }
	public void SoundOff () { SetSound(false); }
	void SetSound (bool on) {
		PlayerPrefs.SetInt(StoreManager.SoundOn, on ? 1 : 0);
		farm_levelSelection.GameFx_sound = on;
		if (RPlayer.obj) {
			if (on) RPlayer.obj.EnableSounds(); else RPlayer.obj.DisableSounds();
		}
		checkSounds();
	}

	public void MusicOn () { SetMusic(true); }
	public void MusicOff () { SetMusic(false); }
	void SetMusic (bool on) {
		PlayerPrefs.SetInt(StoreManager.MusicOn, on ? 1 : 0);
		farm_levelSelection.GameFx_music = on;
		GameObject music = GameObject.Find("Music_obj");
		if (music)
			music.GetComponent<MusicObject>().checkAudio();
		if (RPlayer.obj) {
			if (on) RPlayer.obj.EnableMusic(); else RPlayer.obj.DisableMusic();
		}
		checkSounds();
	}

	public void Notific_On () {
		PlayerPrefs.SetInt(NotificationsOn, 1);
		checkSounds();
	}

	public void Notific_Off () {
		PlayerPrefs.SetInt(NotificationsOn, 0);
		// Switching off also clears any local notifications already scheduled.
		PushNotificator.ClearLocalNotifications();
		checkSounds();
	}

	public bool GetSaved_Notificationtatus () {
		return PlayerPrefs.GetInt(NotificationsOn, 1) == 1;
	}

	public void HintOn () { PlayerPrefs.SetInt(HintsOn, 1); checkSounds(); }
	public void HintsOff () { PlayerPrefs.SetInt(HintsOn, 0); checkSounds(); }

	/// <summary>Shows each switch as saved.</summary>
	public void checkSounds () {
		bool sound = PlayerPrefs.GetInt(StoreManager.SoundOn, 1) == 1, music = PlayerPrefs.GetInt(StoreManager.MusicOn, 1) == 1;
		bool notes = GetSaved_Notificationtatus(), hints = PlayerPrefs.GetInt(HintsOn, 1) == 1;
		Sound_On.SetActive(sound); Sound_Off.SetActive(!sound);
		Music_On.SetActive(music); Music_Off.SetActive(!music);
		Notification_on.SetActive(notes); Notification_off.SetActive(!notes);
		Hint_on.SetActive(hints); Hint_off.SetActive(!hints);
	}

	/// <summary>The free-game page: download first, then claim.</summary>
	public void showFreeLivesBG (GameObject button) {
		freeGamePage.SetActive(true);
		// Until the flag is saved as 1, the download button is shown instead of claim.
		bool downloaded = PlayerPrefs.GetInt("FreeGameDownloaded") == 1;
		claimBtn.SetActive(downloaded);
		downloadBtn.SetActive(!downloaded);
	}
}
