using UnityEngine;

/// <summary>
/// The "Loading" scene: shows the wheel, then opens levelname. The wheel is kept across the load
/// and hides once the next scene is up.
/// </summary>
public class loading : MonoBehaviour {

	public static string levelname = "farm_menu";
	public float wait = 1f;

	void Start () {
		AsyncLevelLoadingAnim anim = FindObjectOfType<AsyncLevelLoadingAnim>();
		if (anim) {
			anim.showme();
			anim.Invoke("hideme", wait + 0.5f);
		}
		Invoke("LoadNext", wait);
	}

	void LoadNext () {
		Application.LoadLevel(levelname);
	}
}
