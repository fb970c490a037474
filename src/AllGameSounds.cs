/*
 * Holds two button audio clips and exposes the last started instance through the static mee.
 */
using UnityEngine;

public class AllGameSounds : MonoBehaviour {

	public	AudioClip ButtonSound;
	public	AudioClip ButtonSound2;
	public static AllGameSounds mee;

	// Use this for initialization
	void Start () {
		mee = this;
	
	}
}
