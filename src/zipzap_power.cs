/*
 * Power effect that springs its object in from five times scale, sends four items to y -25, y 25,
 * x -25 and x 25 over 6 seconds, then fades the object out and destroys it.
 */
using UnityEngine;

public class zipzap_power : MonoBehaviour {

	// Use this for initialization
	public GameObject[] allItems;
	float speed;
	float delayy;
	void Start () {
	
		speed = 6.0f;
		delayy = 0.1f;
		iTween.ScaleFrom(gameObject,iTween.Hash("x", 5,"y",5,"time",0.5,"easetype",iTween.EaseType.spring));	

		// allItems must hold at least four entries, since indices 0 to 3 are used.
		iTween.MoveTo(allItems[0].gameObject,iTween.Hash("y",-25,"time",speed,"delay",delayy));
		iTween.MoveTo(allItems[1].gameObject,iTween.Hash("y",25,"time",speed,"delay",delayy));
		iTween.MoveTo(allItems[2].gameObject,iTween.Hash("x",-25,"time",speed,"delay",delayy));
		iTween.MoveTo(allItems[3].gameObject,iTween.Hash("x",25,"time",speed,"delay",delayy));
		
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0,"delay",0.8,"time",0.5));
		// 1.3 seconds is the fade's 0.8-second delay plus its 0.5-second length.
		Destroy (gameObject, 1.3f);

	}
}
