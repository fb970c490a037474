/*
 * Scrolls this object vertically by mouse drag with momentum. While the button is held, each
 * frame's pointer movement times 0.013 becomes the offset, and after release the offset shrinks by
 * 5% per frame. The position is then clamped between MinVal and MaxVal.
 */
using UnityEngine;

public class MoreGamesList : MonoBehaviour {


	bool onpress=false ;
	float ydiff ;

	
	float inity;



	Vector3 diff = new Vector3(0,0,0);

	 float offset=0.0023f;
	 float StartY ;
	
	public static float endY;
	float MinVal=-18;
	float MaxVal=-4;

	// Use this for initialization
	void Start () {
		// The lower limit drops by 3.15 units per more-games entry, so 4 entries give -12.6; a
		// single entry uses -3 instead.
		MinVal = GameConfigs2015.allMoregamesImgData.Length * (-3.15f);
		if (GameConfigs2015.allMoregamesImgData.Length == 1)
			MinVal = -3;
	}
	
	// Update is called once per frame
	void Update (){
	
	
			if(Input.GetMouseButtonDown(0)){
				onpress=true;
				StartY = inity = Input.mousePosition.y;
				
			}
			if(Input.GetMouseButtonUp(0)){
			
				endY = StartY - Input.mousePosition.y;
				print (endY + " : y difff " + offset	);
				onpress = false;
			}
			if(onpress){
			ydiff = Input.mousePosition.y-inity;
				inity = Input.mousePosition.y;
				offset = ydiff * 0.013f;
			}
			else {
					offset = offset*0.95f;
			}
			
			
	
			

				
			 
				this.gameObject.transform.Translate(0,-offset,0);

				
				if(this.gameObject.transform.position.y <= MinVal)
				this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x,MinVal,this.gameObject.transform.position.z);
			
				if(this.gameObject.transform.position.y >= MaxVal)
				this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x,MaxVal,this.gameObject.transform.position.z);
			
			

				
	

	


	}
}
