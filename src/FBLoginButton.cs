/*
 * A tappable Facebook button. While logged out it raises LoginEvent. While logged in it opens the
 * ask-lives page, shares or invites, depending on its flags, and falls back to LoginEvent when no
 * flag is set. Its label follows the login state: Start sets it once from FB.IsLoggedIn, and after
 * that it updates through FBMainMenu.LoggedInEvent, which is subscribed in OnEnable and removed in
 * OnDisable and OnDestroy.
 */
using UnityEngine;

public class FBLoginButton : MonoBehaviour {

	public delegate void Login();
	
	public static event Login LoginEvent;
	public TextMesh LoginText;
    public bool disableEarnCoins;
    public TextMesh earnCoinsText;
	public bool IsAskForLives=false;
	public bool IsShare=false;
	public bool IsBeatShare=false;
	public bool ShouldBeActive=false;
	public bool InviteFbShare;
	public bool InviteOnly=false;
	public bool ShowFriendsOnLoggedIn=false;
	public static FBLoginButton Obj;
	void Awake()
	{
		// Obj keeps only the most recently awakened instance, so with several of these buttons in
		// a scene the earlier ones are overwritten.
		Obj=this;
	}
	// Use this for initialization
	void Start () {
		// Sets the label for the current login state at start instead of waiting for a
		// LoggedInEvent.
		LoggedInEventHandler(FB.IsLoggedIn);
	
	}


	public void FacebookLogin() {

		LoginEvent();
	}

	void OnMouseDown()
	{
		// The punch animation plays even when the click is then ignored because a popup is open.
		iTween.PunchScale(this.gameObject,new Vector3(0.3f,0.4f,1),0.6f);
		if ( FBMainMenu.IsFBPopupOpened == true)
			return;
		// While logged out, each set flag is recorded as an FBMainMenu static before LoginEvent
		// fires, and several flags can be recorded from one click.
		if(FB.IsLoggedIn == false){
		
						if(IsShare){
								FBMainMenu.IsShareOnLoggedIn=true;
						}
						if(IsAskForLives){
							FBMainMenu.OpenPopupOnLoggedIn=true;
						}
						if(ShowFriendsOnLoggedIn){
							FBMainMenu.ShoouldShowScores=true;
						}
						if(InviteOnly){
							FBMainMenu.showInvitePopup = true;
						}
						if(LoginEvent!=null)
							LoginEvent();
		}
		else{	
			// The flags are checked in the order IsAskForLives, IsShare, InviteOnly, so only the
			// first one that is set acts.
			if(IsAskForLives){
				if (FBMainMenu.IsFBPopupOpened == true)
					return;
				ExitPage.Obj.ShowBGAskLives();
			}
			else if(IsShare){
			
				// When InviteFbShare is set it takes precedence, and IsBeatShare is not consulted.
				if(!InviteFbShare){
									if(!IsBeatShare){
											FBMainMenu.Instance.ShareLevelComplete();
									}
									else{
									
											FBMainMenu.Instance.ShareOnBeat();
									}
									
									Debug.Log("sharing..");
					}
					else{
						Debug.Log("invitesharing..");
						FBMainMenu.Instance.InviteShare();
					}
			}
			else if(InviteOnly){
				ExitPage.Obj.ShowInviteOnly();
			}

			else{
				LoginEvent();
			}
		}
	
	}
	
		
	void OnEnable () {
		FBMainMenu.LoggedInEvent +=LoggedInEventHandler;
	}

    void OnDisable() {
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
    
	}


	

	void OnDestroy(){
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}
	/// <summary>
	/// When logged in, the label reads "Get Lives", "Share It" or "Disconnect" by flag. When logged
	/// out, share buttons keep their text, ask-lives buttons read "Get Lives" and all others read
	/// "Connect".
	/// </summary>
	void LoggedInEventHandler(bool isLoggedIn) {
			if(LoginText==null)
				return;

		if(isLoggedIn) {

			if(IsAskForLives){
				LoginText.text="Get Lives";
			}
			else if(IsShare){
				LoginText.text="Share It";
			}
			else{
							LoginText.text="Disconnect";
                            if (disableEarnCoins == true) {
                                earnCoinsText.text = string.Empty;
                                earnCoinsText.gameObject.SetActive(false);
                            }
							if(PlayerPrefs.GetString("fbinvited","false")=="false"){
							
							}
			}
			// A button without ShouldBeActive hides itself as soon as login is reported, so it
			// only shows while logged out.
			if(ShouldBeActive == false){
				this.gameObject.SetActive(false);
			}

		} else {

			if(!IsShare){
					LoginText.text="Connect";
			}
			if(IsAskForLives){
				LoginText.text="Get Lives";
			}
		}

	}
	
	
	
	
}
