/*
 * Sets StartEffect when enabled and destroys its object once base layer 0 reaches the "Complete"
 * state.
 */
using UnityEngine;

public class SR_LifeSpan : MonoBehaviour {

	private Animator anim;

	void Awake(){
		anim = gameObject.GetComponent<Animator>();
	}

	void OnEnable() {
		anim.SetBool ("StartEffect", true);
	}

	void Update() {
		if (anim.GetCurrentAnimatorStateInfo (0).IsName("Complete")) {
			Destroy (gameObject);
		} 
	}

	void stopAnim(){
	  anim.SetBool ("StartEffect", false);
		print ("stop anim");
	}
}
