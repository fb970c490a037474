using UnityEngine;

public class rotateComponent : MonoBehaviour {

	// Use this for initialization
	public float xx=0,yy=0,zz=0,speed;
	void Start () {
		xx=xx*speed;
		yy=yy*speed;
		zz=zz*speed;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(xx*Time.deltaTime,yy*Time.deltaTime,zz*Time.deltaTime);
	}
}
