/*
 * Sets up the main menu. Awake defaults music and sound to on and clears the shared audio flags
 * for either one stored as 0. Start seeds coins, hides the horizontal slider and schedules a
 * notification. Events subscribed in OnEnable keep the Google Play Games sign-in buttons matched
 * to the sign-in state. A delayed call runs first-launch authentication and the menu page actions,
 * then saves the geo location half a second later.
 */
using UnityEngine;

public class farm_menu : MonoBehaviour {

	public GameObject UnlimitedLivesPopup;
	public GameObject Gsignin;
	public GameObject Gsignout;
	void Awake()
	{
		// Both keys are seeded together when the music key is missing, so the sound key is taken
		// as present too.
		if(!PlayerPrefs.HasKey(StoreManager.MusicOn))
		{
			PlayerPrefs.SetInt(StoreManager.MusicOn, 1);
			PlayerPrefs.SetInt(StoreManager.SoundOn, 1);
		}
		Debug.Log("" + PlayerPrefs.GetInt(StoreManager.SoundOn) + " check sounds " + PlayerPrefs.GetInt(StoreManager.MusicOn));
		
		if(PlayerPrefs.GetInt(StoreManager.MusicOn) == 0)
		{
			farm_levelSelection.GameFx_music = false;
			GameObject MusicObj = GameObject.Find("Music_obj");
			MusicObj.GetComponent<MusicObject>().checkAudio();
		}
		if(PlayerPrefs.GetInt(StoreManager.SoundOn) == 0)
		{
			farm_levelSelection.GameFx_sound = false;
			GameObject MusicObj = GameObject.Find("Music_obj");
			MusicObj.GetComponent<MusicObject>().checkAudio();
		}
	}

	// Use this for initialization
	void Start () {
		Invoke ("callRunActions", 1);


		if (!PlayerPrefs.HasKey (StoreManager.KEY_COINS)) {
			PlayerPrefs.SetInt (StoreManager.KEY_COINS, 50);
		}

		if (SliderControlHorizontal.mee) {
			SliderControlHorizontal.mee.HideMe();
		}

		PushNotificator.ShowwklylNotification(345600);

		CheckGoogleSignin ();
	
	}

	void callRunActions(){
				// This marker key limits automatic Play Games authentication to the first launch.
				if (!PlayerPrefs.HasKey ("FarmPlayedAlready")) {
					PlayerPrefs.SetString ("FarmPlayedAlready", "Yes");
					Prime31.PlayGameServices.authenticate ();
				}
				if (gameConfigs.mee) {
						gameConfigs.mee.runActions (gameConfigs.MENU_page, MironoLevelParserXML.currentLevel); 
				}
				Invoke ("SavePushTag", .5f);
	}

	void SavePushTag(){
		if (InitializeParseUser.mee) {
				InitializeParseUser.mee.saveGeoLocation();

		}
	}

	void OnEnable(){
		Prime31.GPGManager.authenticationSucceededEvent += HandleauthenticationSucceededEvent;
		Prime31.GPGManager.authenticationFailedEvent += HandleauthenticationFailedEvent;
		// Sign-out reuses CheckGoogleSignin so the buttons flip back; OnDisable removes the same
		// three handlers.
		Prime31.GPGManager.userSignedOutEvent += CheckGoogleSignin;
	}

	void HandleauthenticationFailedEvent (string obj)
	{
		Debug.Log ("Authentication failed :: " + obj);
	}
	void OnDisable(){
		Prime31.GPGManager.authenticationSucceededEvent -= HandleauthenticationSucceededEvent;
		Prime31.GPGManager.authenticationFailedEvent -= HandleauthenticationFailedEvent;
		Prime31.GPGManager.userSignedOutEvent -= CheckGoogleSignin;
	}
	
	void HandleauthenticationSucceededEvent (string obj)
	{
		CheckGoogleSignin ();
		if (GameConfigs2015.ShowAchievementsOnSignIn)
						Prime31.PlayGameServices.showAchievements ();
				
				if (GameConfigs2015.ShowLeaderBoardsOnSignIn)
						Prime31.PlayGameServices.showLeaderboard (GSConfig.LB_1);
				// Both flags are cleared after one sign-in so later sign-ins don't reopen these
				// screens.
				GameConfigs2015.ShowAchievementsOnSignIn = false;
				GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
	}

	public void CheckGoogleSignin()
	{
		if (Prime31.PlayGameServices.isSignedIn()) {
						Gsignin.SetActive (false);
						Gsignout.SetActive (true);
				} else {
						Gsignin.SetActive (true);
						Gsignout.SetActive (false);
			  }
	}

	public void ShowUnlimitedLivesPopup()
	{
		UnlimitedLivesPopup.SetActive(true);
	}
	public void HideUnlimitedLivesPopup()
	{
		UnlimitedLivesPopup.SetActive(false);
	}

	void OnMouseDown()
	{
	}

}
