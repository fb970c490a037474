using UnityEngine;

public class rotateComponent : MonoBehaviour {

	// Use this for initialization
	public float xx=0,yy=0,zz=0,speed;
	void Start () {
		xx=xx*speed*Time.deltaTime;
		yy=yy*speed*Time.deltaTime;
		zz=zz*speed*Time.deltaTime;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(xx,yy,zz);
	}
}
