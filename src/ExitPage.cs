/*
 * Switches one set of popup objects between two layouts: an invite-only view, shown only when FB
 * reports a logged-in user, and a full friend-list view with send and select-all controls. Both
 * layouts move the close button to their own height and ask FBMainMenu to open its popup.
 * HideInviteOnly asks ClosePopup to hide its popup, then turns off every referenced object and the
 * exit camera. The single instance survives scene loads and is reached through the static Obj.
 */
using UnityEngine;

public class ExitPage : MonoBehaviour
{
	public GameObject Close;
	public GameObject BG;
	public GameObject AllFriends;
	public GameObject AppFriends;
	public GameObject Send;
	public GameObject SelectAll;
	public GameObject Tint;
	public static ExitPage Obj;
	public Camera Exitcam;
	public Camera PopupCamera;
	public Camera ScrollCamera;
	public GameObject InviteBtn;
	public GameObject InviteBG;
	public GameObject FriendListPopup;

	void Awake ()
	{
		// The last instance to wake overwrites Obj; other classes reach the popup through it.
		Obj = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowInviteOnly ()
	{
		print ("ShowInviteOnly...");
		if (FB.IsLoggedIn) {


			print ("Devtm ShowExitPage custom");
		
			Exitcam.gameObject.SetActive (true);
			// Only the close button's y changes: 2.76 here, against 3.79 in the friend-list
			// layout.
			Close.transform.localPosition = new Vector3 (Close.transform.localPosition.x, 2.76f, Close.transform.localPosition.z);
			Close.SetActive (true);
			BG.SetActive (false);
			InviteBG.SetActive (true);
			InviteBtn.SetActive (true);
			FBMainMenu.Instance.OpenPopup ();
			AllFriends.SetActive (false);
			Send.gameObject.SetActive (false);
			SelectAll.gameObject.SetActive (false);
			AppFriends.SetActive (false);
		}
	}

	public void ShowBGAskLives ()
	{
		print ("ExitPage SHowGAskLives");
		// Unlike ShowInviteOnly, this path has no login check and leaves the exit camera as it is.
		Close.SetActive (true);
		BG.SetActive (true);
		InviteBG.SetActive (false);
		InviteBtn.SetActive (false);
		AllFriends.SetActive (true);
		Send.gameObject.SetActive (true);
		SelectAll.gameObject.SetActive (true);
		Tint.SetActive (true);
		AppFriends.SetActive (true);
		Close.transform.localPosition = new Vector3 (Close.transform.localPosition.x, 3.79f, Close.transform.localPosition.z);
		FBMainMenu.Instance.OpenPopup ();
	}

	public void HideInviteOnly ()
	{
		ClosePopup.Obj.HidePopup ();
		hideAllChildrens ();
	}

	/// <summary>
	/// Turns off every object either layout can enable, so the next show call starts from
	/// all-hidden.
	/// </summary>
	void hideAllChildrens ()
	{
		Exitcam.gameObject.SetActive (false);
		Close.SetActive (false);
		BG.SetActive (false);
		AllFriends.SetActive (false);
		Send.gameObject.SetActive (false);
		SelectAll.gameObject.SetActive (false);
		Tint.SetActive (false);
		AppFriends.SetActive (false);
		InviteBtn.SetActive (false);
		InviteBG.SetActive (false);
	}
}
