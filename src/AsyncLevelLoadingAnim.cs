/*
 * Keeps a loading wheel alive across scene loads; showme activates it, spins it -7 turns around z
 * over five seconds and fades it from transparent to half alpha.
 */
using UnityEngine;

public class AsyncLevelLoadingAnim : MonoBehaviour {


	public GameObject wheel;

	void Awake () 
	{
		DontDestroyOnLoad (gameObject);		
	}
	void Start () {
	
	}
	public void showme() {
		wheel.SetActive(true);
		iTween.RotateBy(wheel, iTween.Hash("z",-7,"time",5,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.none));
		iTween.FadeTo(wheel, iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(wheel, iTween.Hash("alpha",.5,"time",1f));
	}
	public void hideme() {
		wheel.SetActive(false);
	}
	private void hidemeNow() {
		wheel.SetActive(false);
	}

}
