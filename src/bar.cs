/*
 * Drives the score bar and three star pop-ups. Start publishes the instance in obj, zeroes the
 * shared static score state and collapses the object named Barscale. Each ShowXStar plays sound
 * clip 1, enlarges its star to scale 5 in 0.3 seconds and sets StarCount. On completion, iTween
 * calls the matching private method, which moves the star into its slot and shrinks it to 0.3 over
 * one second.
 */
using UnityEngine;

public class bar : MonoBehaviour
{
	public static float barDisplay;
	public static float scalevalue;
	public static float gemscore;
	public static GameObject bars;
	public static float barwidth;
	private float xPosition;
	/// <summary>
	/// Needs at least three entries; stars 1 to 3 use indexes 0 to 2.
	/// </summary>
	public GameObject[] Stars;
	public static bar obj;
	public static int StarCount;
	private float StarScaleval;
	private float BeforeScaleval;

	void Start(){
		obj = this;
		StarScaleval = 0.3f;
		BeforeScaleval = 5.0f;
		gemscore = 0.0f;
		scalevalue = 0.0f;
		StarCount = 0;
		bars = GameObject.Find ("Barscale");
		barwidth = 90.0f;
		bars.transform.localScale = new Vector3 (0.0f, 3.3f, 0.0f);
	}

	void OneStar(){
		// Target x values 6.097, 8.19 and 10.17 place the three stars left to right on the same
		// local y.
		iTween.MoveTo(Stars[0],iTween.Hash("x", 6.097,"y",14.33,"z",-0.4,"time",1,"delay",0,"islocal",true));
		iTween.ScaleTo(Stars[0],iTween.Hash("x",StarScaleval,"y",StarScaleval,"z",StarScaleval,"time",1,"delay",0,"islocal",true));
	}

	public void ShowOneStar(){
		RPlayer.obj.PlayClip (1, 1000);
		// iTween looks up OneStar by name on this object, so the three callback methods must keep
		// their names.
		iTween.ScaleTo(Stars[0],iTween.Hash("x",BeforeScaleval,"y",BeforeScaleval,"z",BeforeScaleval,"time",0.3,"delay",0,"islocal",true,"onComplete","OneStar","onCompleteTarget",gameObject));
		StarCount = 1;
	}




	void TwoStar(){
		iTween.MoveTo(Stars[1],iTween.Hash("x", 8.19,"y",14.33,"z",-0.4,"time",1,"delay",0,"islocal",true));
		iTween.ScaleTo(Stars[1],iTween.Hash("x",StarScaleval,"y",StarScaleval,"z",StarScaleval,"time",1,"delay",0,"islocal",true));
	}


	public void ShowTwoStar(){
		RPlayer.obj.PlayClip (1, 1000);
		iTween.ScaleTo(Stars[1],iTween.Hash("x",BeforeScaleval,"y",BeforeScaleval,"z",BeforeScaleval,"time",0.3,"delay",0,"islocal",true,"onComplete","TwoStar","onCompleteTarget",gameObject));
		StarCount = 2;
	}



	void ThreeStar(){
		iTween.MoveTo(Stars[2],iTween.Hash("x", 10.17,"y",14.33,"z",-0.4,"time",1,"delay",0,"islocal",true));
		iTween.ScaleTo(Stars[2],iTween.Hash("x",StarScaleval,"y",StarScaleval,"z",StarScaleval,"time",1,"delay",0,"islocal",true));
	}

	public void ShowThreeStar(){
		RPlayer.obj.PlayClip (1, 1000);
		iTween.ScaleTo(Stars[2],iTween.Hash("x",BeforeScaleval,"y",BeforeScaleval,"z",BeforeScaleval,"time",0.3,"delay",0,"islocal",true,"onComplete","ThreeStar","onCompleteTarget",gameObject));
		StarCount = 3;
	}

	void Update(){

	}
}
