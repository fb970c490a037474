using UnityEngine;

/// <summary>
/// A friend's (or the player's) picture on the map or a popup.
/// </summary>
public class FBFriendLevelSelection : MonoBehaviour {

	public Renderer ProfilePic;
}
