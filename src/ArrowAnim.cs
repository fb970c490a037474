/*
 * Loops a hint animation from Start: the object fades to alpha zero and moves to local y 0.08 over
 * 1.5 seconds, and both ping-pong back so they repeat without end.
 */
using UnityEngine;

public class ArrowAnim : MonoBehaviour {
	public GameObject[] arrow_obj;

	// Use this for initialization
	void Start () {
		iTween.FadeTo(this.gameObject,iTween.Hash("alpha",0,
		                                  "time",1.5,
		                                  "looptype",iTween.LoopType.pingPong));
		iTween.MoveTo(this.gameObject,iTween.Hash("y",0.08f,
		                                          "islocal",true,
		                                          "time",1.5,
		                                          "looptype",iTween.LoopType.pingPong,
		                                          "easetype",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
