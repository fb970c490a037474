using UnityEngine;

public class testtween : MonoBehaviour {

	// Use this for initialization
	void Start () {
		       iTween.MoveTo(gameObject, iTween.Hash("y", -1, "time", 1, "easetype", "easeOutBounce"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
