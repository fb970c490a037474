/*
 * Each time the object is enabled it scales up to 4 while fading out; disabling stops its tweens
 * and sets scale back to zero and alpha to full for the next enable.
 */
using UnityEngine;

public class verticalAnimScript : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		animate ();
	}

	void OnDisable () {
		init ();
	}

	void init()
	{
			iTween.Stop (gameObject);
			iTween.ScaleTo(gameObject,iTween.Hash("x", 0.0f,"y",0.0f,"time",0.1f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gameObject,iTween.Hash("alpha",1,"time",0.1f));
	
	}
	
	void animate(){
	
				iTween.ScaleTo(gameObject,iTween.Hash("x", 4.0f,"y",4.0f,"time",0.2f,"easetype",iTween.EaseType.linear));
				// The fade waits 0.2 seconds so it starts as the 0.2-second scale-up ends.
				iTween.FadeTo(gameObject,iTween.Hash("alpha",0,"delay",0.2f,"time",0.2f));
	}
}
