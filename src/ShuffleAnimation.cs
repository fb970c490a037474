/*
 * Singleton that is found or created on first access and pops its object in. PlayAnim grows the
 * scale from zero to the scale captured in Awake over one second, then shrinks it back to zero.
 */
using UnityEngine;
using System.Collections;

public class ShuffleAnimation : MonoBehaviour {
	
	public static ShuffleAnimation Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<ShuffleAnimation> ();
			}
			
			if (_instance == null) {
				GameObject obj = new GameObject ("ShuffleAnimation");
				_instance = obj.AddComponent<ShuffleAnimation> ();

			}
			return _instance;
		}
	}

	private static ShuffleAnimation _instance;

	private Vector3 defaultScale;

	void Awake(){
		_instance = this;

		Reset (true);
	}

	void OnDestroy(){
		_instance = null;
	}

	/// <summary>
	/// Must run before the scale is zeroed so defaultScale keeps the authored scale; the bool
	/// argument is ignored.
	/// </summary>
	public void Reset(bool reset){
		defaultScale = transform.localScale;
		transform.localScale = Vector3.zero;
	}

	public void Reset(){
		transform.localScale = Vector3.zero;
	}

	public IEnumerator PlayAnim(){
		gameObject.SetActive (true);
		iTween.Stop (gameObject);
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", defaultScale, "time", 1, "islocal", true));
		// The two-second wait covers the one-second grow plus one second on screen.
		yield return new WaitForSeconds(2);

		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.zero, "time", 1f, "islocal", true));
	}
}
