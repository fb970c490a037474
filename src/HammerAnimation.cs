/*
 * On Start, rotates the object from local z -50 back to its current rotation with a bouncing ease
 * over one second.
 */
using UnityEngine;

public class HammerAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		PlayAnimation();
	}
	
	void OnEnable()

	{
	}

	void PlayAnimation()

	{
		iTween.RotateFrom(gameObject,iTween.Hash(
			                  "z",-50,
			                  "islocal",true,
			                  "easetype",iTween.EaseType.easeOutBounce,
			                  "time",1.0f));
	}
}
