/*
 * Fades google_play in from alpha 0 over two seconds while scaling it up from zero, then loads the
 * gameConfigsDllJar scene two seconds after Awake.
 */
using UnityEngine;

public class PregameScreen : MonoBehaviour {
	public GameObject google_play;
	// Use this for initialization
	void Awake () {
		iTween.FadeFrom (google_play.gameObject, iTween.Hash ("alpha", 0, "time", 2));
		iTween.ScaleFrom (google_play.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1));
		Invoke ("StartGame", 2);
	}
	
	void StartGame () {
		Application.LoadLevel ("gameConfigsDllJar");
	}
}
