/*
 * Plays a scale effect on this object with iTween, chosen by ScaleEffectType, once or on a
 * repeating timer. ScaleValue holds the scale the effect starts from. ScaleIncreaseButton scales
 * away from it, and for the non-punch effects its oncomplete callback, ScaleDecreaseButton, scales
 * back to it. StopAnim cancels the repeat timer and stops the running tweens.
 */
using UnityEngine;
using System.Collections;

[DisallowMultipleComponent]
public class Tweens : MonoBehaviour {
	[HideInInspector]
	public Vector3 ScaleValue;
	public EffectType ScaleEffectType;
	public float TotalTime;
	[Tooltip("In percentage (Value between 0 to 1)")]
	[Range(0f,1f)]
	public float ChangeAmount;
	public bool LoopOn;
	public bool IsDefault;
	[Range(0f,10f)]
	public float WaitAtLoop;
	[Range(0f,10f)]
	public float DefaultWaitTime=0.3f;

	private bool shouldStopAnim;
	// Use this for initialization
	void Start () {
		ScaleValue = transform.localScale;
		if (IsDefault)
			StartCoroutine(StartAnim(DefaultWaitTime));
	}

	public IEnumerator StartAnim(float t)
	{
		yield return new WaitForSeconds (t);
		// The scale is read again after the delay, so the effect starts from the scale the object
		// has at that moment.
		ScaleValue = transform.localScale;
		ChangeAmount = Mathf.Clamp (ChangeAmount, 0f, 1f);
		// Each period covers the outward and return tweens, TotalTime each, plus WaitAtLoop.
		if (LoopOn)
			InvokeRepeating ("ScaleIncreaseButton", 0f, TotalTime * 2 + WaitAtLoop);
		else
			Invoke ("ScaleIncreaseButton", 0f);
	}

	public void StopAnim()
	{
		// Neither step restores ScaleValue, so the object keeps the scale it had when stopped.
		CancelInvoke ("ScaleIncreaseButton");
		iTween.Stop (this.gameObject);
	}

	void ScaleIncreaseButton()
	{
		switch (ScaleEffectType) {
		case EffectType.XYINVERSE:
			// With scale (1,1) and ChangeAmount 0.2, X grows to 1.2 while Y shrinks to 0.8.
			iTween.ScaleTo (this.gameObject, iTween.Hash ("x",ScaleValue.x*(1+ChangeAmount),
			                                              "y",ScaleValue.y*(1-ChangeAmount),"time",TotalTime,"oncomplete","ScaleDecreaseButton",
			                                              "oncompletetarget",this.gameObject,"easetype",iTween.EaseType.linear));
			break;

		case EffectType.XYPROPORTION:
			iTween.ScaleTo (this.gameObject, iTween.Hash ("x",ScaleValue.x*(1+ChangeAmount),
			                                              "y",ScaleValue.y*(1+ChangeAmount),"time",TotalTime,"oncomplete","ScaleDecreaseButton",
			                                              "oncompletetarget",this.gameObject,"easetype",iTween.EaseType.linear));
			break;

		case EffectType.JELLYEFFECT:
			iTween.ScaleTo (this.gameObject, iTween.Hash ("x",ScaleValue.x*(1-ChangeAmount),
			                                              "y",ScaleValue.y*(1+ChangeAmount),"time",TotalTime,"oncomplete","ScaleDecreaseButton",
			                                              "oncompletetarget",this.gameObject,"easetype",iTween.EaseType.linear));
			break;

		case EffectType.HEARTBEAT:
			// The punch has no oncomplete callback and lasts TotalTime * 2, the same time the
			// other effects take to go out and come back.
			iTween.PunchScale (this.gameObject, Vector3.one * ChangeAmount,
			                  TotalTime * 2);
			break;
		}
	}
	
	void ScaleDecreaseButton()
	{
		// Returns the full stored vector, including Z, to the scale captured when the animation
		// started.
		iTween.ScaleTo (this.gameObject, iTween.Hash ("scale",ScaleValue,"time",TotalTime
		                                              ,"easetype",iTween.EaseType.linear));
	}
}
