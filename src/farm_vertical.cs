/*
 * Animates this object: Start scales it to 4×4 while fading it in from half alpha, and each
 * finished scale calls Completeee, which squashes its height to 0, fades it out and names itself
 * as the next callback.
 */
using UnityEngine;

public class farm_vertical : MonoBehaviour {

    

	public GameObject h_strip;

	// Use this for initialization
	void Start () {
        Debug.Log("__coming verticle ");
        iTween.ScaleTo(gameObject, iTween.Hash("x", 4, "y", 4, "onComplete", "Completeee", "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));

        iTween.FadeFrom(gameObject, iTween.Hash("alpha", 0.5f, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack));
	}

    void Completeee()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 4, "y", 0, "onComplete", "Completeee", "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
        
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 0.2f, "easetype", iTween.EaseType.easeInOutBack));

    }
}
