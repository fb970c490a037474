using UnityEngine;

public class Cyviza_score : MonoBehaviour {
	public GameObject[] tiles;
	public static Cyviza_score mee;
	GameObject refGamObj;
	public Sprite refSprite;
	// Use this for initialization
	void Start () {
		mee =this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void RotateObj(string objectName)
	{
		print (" dallelix  "+objectName);
		refGamObj = GameObject.Find(objectName);
		LeanTween.rotate(refGamObj ,new Vector3(0,refGamObj.transform.eulerAngles.y+180,0),1);
	}
}
