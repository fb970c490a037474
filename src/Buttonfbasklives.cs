using UnityEngine;

public class Buttonfbasklives : MonoBehaviour
{
	GameObject Timer;

	
	// Use this for initialization
	void Start () {
		Timer = GameObject.Find("Timer");
	
	}
	
	private void OnMouseDown()
	{
		Debug.Log("kk Show fb friends list here in popup");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
