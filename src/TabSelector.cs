using UnityEngine;

/// <summary>
/// One tab of the friends popup (0 ask lives, 1 invite); a tap makes it the active list.
/// </summary>
public class TabSelector : MonoBehaviour {

	public delegate void SetBounds(int tab, Vector2 BoundsInY);
	public static event SetBounds SetBoundsEvent;
	public int tab;

	void OnMouseUpAsButton () {
		FBMainMenu.ActiveFriendsList = tab;
		if (SetBoundsEvent != null)
			SetBoundsEvent(tab, Vector2.zero);
	}
}
