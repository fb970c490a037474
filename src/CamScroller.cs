/*
 * Drags the camera sideways with inertia, but only while Farm_shop.PageNameis is "LevelSelction".
 */
using UnityEngine;

public class CamScroller : MonoBehaviour {
	
	private bool onpress;
	private float initx;
	private float offset;
	private float xdiff;
	private float xpos;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Farm_shop.PageNameis == "LevelSelction")
			
		{
		 if(Input.GetMouseButtonDown(0))
		 {
			onpress = true;
			initx = Input.mousePosition.x;
		 }
		if(Input.GetMouseButtonUp(0))
		 {
			onpress = false;
		 }
		 
		 if(onpress)
		 {
			xdiff = Input.mousePosition.x - initx;
			initx = Input.mousePosition.x;
			// While held, the pointer's x movement this frame in pixels, times 0.01, becomes the
			// offset.
			offset = xdiff*0.01f;
		 }
		 else
		 {
			// After release the offset decays by 5% per frame, so an offset of 1 becomes 0.95,
			// then 0.9025, and the scroll eases out.
			offset = offset*0.95f;
		 }
		 
		 Vector3 pos = transform.localPosition;
		 xpos = pos.x-offset;
		 // Local x is clamped to the range 0–398.7.
		 if(xpos <= 0)
		 xpos = 0;
		 if(xpos >= 398.7f)
		 xpos = 398.7f;
		 
		 transform.localPosition = new Vector3(xpos, pos.y , pos.z);
		}
	}
}
