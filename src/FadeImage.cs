using UnityEngine;

/// <summary>
/// A screen-wide image that fades in before a scene change and out when the next one starts.
/// </summary>
public class FadeImage : MonoBehaviour {

	public static FadeImage Instance;

	void Awake () {
		Instance = this;
	}

	public void SetFade(bool fadeIn) {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", fadeIn ? 1 : 0, "time", 0.5f));
	}
}
