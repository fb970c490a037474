/*
 * A select-all/deselect-all toggle for two friend tabs, with one flag per tab in ActiveTwoTabs. A
 * click flips the flag of FBMainMenu.ActiveFriendsList, redraws the label and texture, and raises
 * SelectFriendsEvent with the new state. SetBoundsEvent redraws the button for the tab it names,
 * and PopupEvent resets both tabs to selected.
 */
using UnityEngine;

public class SelectAllFriends : MonoBehaviour {
	
	public delegate void SelectFriends(bool isSelect,bool isAppliedForAll);
	
	public static event SelectFriends SelectFriendsEvent;
	public bool[] ActiveTwoTabs;
	public TextMesh SelectText;
	public Texture[] SelectDeselectTextures;
	void OnEnable() {
		FBMainMenu.PopupEvent +=PopupEventHandler;
		TabSelector.SetBoundsEvent +=HandleSetBoundsEvent;
	}

	void OnDisable() {
		FBMainMenu.PopupEvent -=PopupEventHandler;
		TabSelector.SetBoundsEvent -=HandleSetBoundsEvent;
	}

	/// <summary>
	/// A true flag shows "Deselect All" with texture 0, and a false flag shows "Select All" with
	/// texture 1. ActiveTwoTabs needs at least two entries, and the textures array, if it has any
	/// entries, needs two.
	/// </summary>
	void HandleSetBoundsEvent (int i, Vector2 BoundsInY)
	{
		if(ActiveTwoTabs[i]) {
			if(SelectText!=null) SelectText.text="Deselect All";
				if(SelectDeselectTextures.Length>0) 
				GetComponent<Renderer>().material.mainTexture=SelectDeselectTextures[0];
		} else {

			if(SelectDeselectTextures.Length>0) 
				GetComponent<Renderer>().material.mainTexture=SelectDeselectTextures[1];
				if(SelectText!=null) SelectText.text="Select All";

		}
	}
	
	void OnMouseUpAsButton()
	{
		Debug.Log("Selecting all");
		ActiveTwoTabs[FBMainMenu.ActiveFriendsList] =!ActiveTwoTabs[FBMainMenu.ActiveFriendsList];
		bool isAskFriends=false;
		// The second event argument is true only when tab 0 is active.
		if(FBMainMenu.ActiveFriendsList == 0) isAskFriends=true;
		// Vector2.zero is passed because this handler ignores the bounds.
		HandleSetBoundsEvent(FBMainMenu.ActiveFriendsList, Vector2.zero);
		if(SelectFriendsEvent!=null)
			SelectFriendsEvent(ActiveTwoTabs[FBMainMenu.ActiveFriendsList],isAskFriends);
		else
			Debug.Log("No Events are there");
	}
	
	void PopupEventHandler() {
		// Opening the popup marks both tabs as selected, so the button starts as "Deselect All".
		ActiveTwoTabs[0]=true;
		ActiveTwoTabs[1]=true;
		if(SelectText!=null) SelectText.text="Deselect All";
		if(SelectDeselectTextures.Length>0) 
			GetComponent<Renderer>().material.mainTexture=SelectDeselectTextures[0];
	}
}
