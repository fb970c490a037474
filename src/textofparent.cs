using UnityEngine;

public class textofparent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("UpdateName", 1);
	}

	void UpdateName()
	{

	}
	// Update is called once per frame
	void Update () {
	}
}
