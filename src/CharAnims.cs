using UnityEngine;

public class CharAnims : MonoBehaviour {



	public string AnimString = "char_anim";
	public int AnimNewDelay = 3;
	public int[] animToplay;
	int Canim;
	// Use this for initialization
	public bool Singlenim;
	void Start () {
		
		// In single mode the first entry plays once and never changes.
		if(Singlenim){
			GetComponent<Animator>().SetInteger(AnimString, animToplay[0]);
			}
		else{

			// Otherwise the first change comes after 3.5 s.
			Invoke("changeanims", 3.5f);
		}
	}
	
	void changeanims(){
		// This is rescheduled before anything else so that the cycle repeats every AnimNewDelay
		// seconds.
		Invoke("changeanims", AnimNewDelay);
		// The int Random.Range excludes its upper bound, so every entry can be picked.
		Canim = animToplay[Random.Range(0, animToplay.Length)];
		GetComponent<Animator>().SetInteger(AnimString, Canim);
		}

}
