/*
 * Shows Ray_rot when enableIt is called and hides it again 1.5 seconds later.
 */
using UnityEngine;

public class Rayenabler : MonoBehaviour {

	public GameObject Ray_rot;
	public void enableIt(){
		Ray_rot.SetActive (true);
		Invoke ("disableIt", 1.5f);
	}
	public void disableIt(){
		Ray_rot.SetActive (false);
	}
}
