/*
 * Builds a row of score tiles under this object, one for each user in usersList up to
 * totalButtons, each showing that user's score for levelNumber. After a level complete, it also
 * records in static fields the friend the player's new score has just passed, so other screens can
 * read it. mee points to the last instance that awoke.
 */
using System.Collections.Generic;
using Parse;
using UnityEngine;

/// <summary>
/// The strip of friends' scores for a level, and the friend the player has just beaten.
/// </summary>
public class SliderControlHorizontal : MonoBehaviour {

	public static SliderControlHorizontal mee;
	public static string beatedScore, beatedPersonName, beatedPushtoken;
	public static Texture beatedPic;
	public static int CurrentPlayerLevelScore, CurrentPlayerLevelBestScore;
	public static float ScoreScrollerY;
	public static bool CameFromLevelComplete, IsForcedHide;
	public bool IsScrollCameraActive = true;
	public GameObject tilePrefab;
	public int totalButtons, levelNumber;
	public IEnumerable<ParseUser> usersList;
	List<GameObject> tiles = new List<GameObject>();

	void Awake () {
		mee = this;
	}

	public void HideMe () {
		// IsForcedHide stays true until createStoredLevels runs again and clears it.
		destroyObjects();
		IsForcedHide = true;
	}

	public void destroyObjects () {
		foreach (GameObject t in tiles)
			Destroy(t);
		tiles.Clear();
	}

	public void hideFrndsLoadingTxt () {
		if (TargetBoard.obj && TargetBoard.obj.loadingFrndsTxt)
			TargetBoard.obj.loadingFrndsTxt.SetActive(false);
		if (PopUpNavigator.obj && PopUpNavigator.obj.loadingFrndsTxt)
			PopUpNavigator.obj.loadingFrndsTxt.SetActive(false);
	}

	/// <summary>
	/// One tile per user, best first. Coming from a level complete, the first friend whose score
	/// the player's new score passes is kept as the beaten friend.
	/// </summary>
	public void createStoredLevels () {
		// Earlier tiles are removed first, so a rebuild replaces the row rather than stacking a
		// second one on it.
		destroyObjects();
		IsForcedHide = false;
		int i = 0;
		foreach (ParseUser user in usersList) {
			if (i >= totalButtons)
				break;
			int score = user.Get<int>("level" + levelNumber);
			// Users without "myname" are labelled with their FBUserID instead.
			string name = user.ContainsKey("myname") ? user.Get<string>("myname") : user.Get<string>("FBUserID");
			GameObject tile = (GameObject)Instantiate(tilePrefab);
			tile.transform.parent = transform;
			// Tiles are spaced 1.5 units apart on x; the third tile (i = 2) sits at x = 3.
			tile.transform.localPosition = new Vector3(i * 1.5f, ScoreScrollerY, 0);
			LevelTile lt = tile.GetComponent<LevelTile>();
			lt._name.text = name;
			lt._score.text = score.ToString();
			if (user.ContainsKey("FBUserID"))
				lt._profilePic.material.mainTexture = FBMainMenu.Instance.GetProfilePic(user.Get<string>("FBUserID"));
			tiles.Add(tile);
			// A friend counts as beaten only when their score lies in [old best, new score): with
			// best 800 and new 1200, a friend at 1000 qualifies, but one at 700 was already passed
			// before. The player's own entry is skipped, and IsFBscoreBeated keeps only the first
			// match in usersList's order.
			if (CameFromLevelComplete && user.Get<string>("FBUserID") != FB.UserId && score < CurrentPlayerLevelScore && !LcAnim.IsFBscoreBeated && score >= CurrentPlayerLevelBestScore) {
				beatedScore = score.ToString();
				beatedPersonName = name;
				beatedPic = lt._profilePic.material.mainTexture;
				beatedPushtoken = user.ContainsKey("pnid") ? user.Get<string>("pnid") : string.Empty;
				LcAnim.IsFBscoreBeated = true;
			}
			i++;
		}
		// Reset here so that later refreshes of the row don't record a beaten friend again.
		CameFromLevelComplete = false;
	}
}
