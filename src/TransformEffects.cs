/*
 * Animates one local axis of this object's position or scale back and forth with iTween, using the
 * value that axis had at Start as its base. Start records that base in defaultVal and, when
 * IsDefault is set, starts StartAnim after DefaultWaitTime. StartAnim runs StartTween once or on a
 * repeating timer. StartTween puts the axis back to the base, then starts an outward tween whose
 * oncomplete callback runs the matching reverse tween.
 */
using UnityEngine;
using System.Collections;
public class TransformEffects : MonoBehaviour {
	
	public TransformType CustomTransform;
	public LocalDirection CustomDirection;
	public float TotalTime;
	[Range(0f,1f)]
	[Tooltip("In percentage (Value between 0 to 1)")]
	public float ChangeAmount;
	public bool LoopOn;
	public bool IsDefault;
	[Range(0f,10f)]
	public float WaitAtLoop;
	[Range(0f,10f)]
	public float DefaultWaitTime;

	/// <summary>
	/// Base value of the chosen axis, read once in Start; every cycle resets to it and measures the
	/// change from it.
	/// </summary>
	float defaultVal;
	// Use this for initialization
	void Start () {
		// The base must be recorded before any tween runs, so it holds the untouched starting
		// value.
		setDefaultVal (CustomTransform);
		if (IsDefault) 
			StartCoroutine(StartAnim(DefaultWaitTime));
	}

	void setDefaultVal(TransformType transformType)
	{
		switch (transformType) {
		case TransformType.POSITION:
			setDefaultVal(CustomDirection,transform.localPosition);
			break;

		case TransformType.ROTATION:
			setDefaultVal(CustomDirection,transform.localEulerAngles);
			break;

		case TransformType.SCALE:
			setDefaultVal(CustomDirection,transform.localScale);
			break;
		}
	}

	void setDefaultVal(LocalDirection dir,Vector3 transformVal)
	{
		switch (dir) {
		case LocalDirection.X:
			defaultVal=transformVal.x;
			break;

		case LocalDirection.Y:
			defaultVal=transformVal.y;
			break;

		case LocalDirection.Z:
			defaultVal=transformVal.z;
			break;
		}
	}

	public IEnumerator StartAnim(float t)
	{
		yield return new WaitForSeconds (t);
		// The Range attribute only limits the Inspector, so values set from script are clamped
		// here as well.
		ChangeAmount = Mathf.Clamp (ChangeAmount, 0f, 1f);
		// One cycle is the outward tween plus the reverse tween, each TotalTime long, followed by
		// WaitAtLoop; with TotalTime 1 and WaitAtLoop 0.5 a new cycle starts every 2.5 seconds.
		if (LoopOn)
			InvokeRepeating ("StartTween", 0f, TotalTime * 2 + WaitAtLoop);
		else
			Invoke ("StartTween", 0f);
	}

	public void StartTween()
	{
		// The axis is reset first because the previous cycle's reverse tween leaves it away from
		// the base.
		switch (CustomTransform) {
		case TransformType.SCALE:
			setToInitialScale();
			TweenScale();
			break;

		case TransformType.POSITION:
			setToInitialPosition();
			TweenPosition();
			break;
		}
	}

	
	public void TweenScale()
	{
		switch (CustomDirection) {
		case LocalDirection.X:
			// ScaleFrom jumps to the reduced value and grows back to the current scale; with
			// defaultVal 2 and ChangeAmount 0.25 the X scale goes from 1.5 up to 2.
			iTween.ScaleFrom (this.gameObject, iTween.Hash ("x",defaultVal*(1-ChangeAmount),
			                                             "time",TotalTime,"easetype",iTween.EaseType.linear,"oncomplete","TweenScaleReverse"));
			break;

		case LocalDirection.Y:
			iTween.ScaleFrom (this.gameObject, iTween.Hash ("y",defaultVal*(1-ChangeAmount),
			                                             "time",TotalTime,"easetype",iTween.EaseType.linear,"oncomplete","TweenScaleReverse"));
			break;
		}
	}
	
	public void TweenScaleReverse()
	{
		switch (CustomDirection) {
		case LocalDirection.X:
			// Shrinks the axis again to the same reduced value, so a cycle ends at 1.5 in the
			// example above, and the next StartTween resets it to 2.
			iTween.ScaleTo (this.gameObject, iTween.Hash ("x",defaultVal*(1-ChangeAmount),
			                                             "time",TotalTime,"easetype",iTween.EaseType.linear));
			break;
			
		case LocalDirection.Y:
			iTween.ScaleTo (this.gameObject, iTween.Hash ("y",defaultVal*(1-ChangeAmount),
			                                              "time",TotalTime,"easetype",iTween.EaseType.linear));
			break;
		}
	}

	public void TweenPosition()
	{
		switch (CustomDirection) {
		case LocalDirection.X:
			// The offset is proportional to the base, so defaultVal 4 with ChangeAmount 0.5 moves
			// the local X to 6, and a base of 0 gives no movement.
			iTween.MoveTo (this.gameObject, iTween.Hash ("x",defaultVal+defaultVal*ChangeAmount,
			                                             "time",TotalTime,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","TweenPositionReverse"));
			break;
			
		case LocalDirection.Y:
			iTween.MoveTo (this.gameObject, iTween.Hash ("y",defaultVal+defaultVal*ChangeAmount,
			                                              "time",TotalTime,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","TweenPositionReverse"));
			break;
		}
	}

	public void TweenPositionReverse()
	{
		switch (CustomDirection) {
		case LocalDirection.X:
			// Moves back to the recorded base, so a position cycle ends where it started.
			iTween.MoveTo (this.gameObject, iTween.Hash ("x",defaultVal,
			                                             "time",TotalTime,"islocal",true,"easetype",iTween.EaseType.linear));
			break;
			
		case LocalDirection.Y:
			iTween.MoveTo (this.gameObject, iTween.Hash ("y",defaultVal,
			                                              "time",TotalTime,"islocal",true,"easetype",iTween.EaseType.linear));
			break;
		}
	}

	void setToInitialValue()
	{
		switch (CustomTransform) {
		case TransformType.SCALE:
			setToInitialScale();
			break;
		}
	}

	void setToInitialScale()
	{
		// localScale returns a copy, so the axis is changed on a local vector and then assigned
		// back to the transform.
		Vector3 tempScale = transform.localScale;
		switch (CustomDirection) {
		case LocalDirection.X:
			tempScale.x=defaultVal;
			break;
		
		case LocalDirection.Y:
			tempScale.y=defaultVal;
			break;
		
		case LocalDirection.Z:
			tempScale.z=defaultVal;
			break;
		}
		transform.localScale = tempScale;
	}

	void setToInitialPosition()
	{
		Vector3 tempPosition = transform.localPosition;
		switch (CustomDirection) {
		case LocalDirection.X:
			tempPosition.x=defaultVal;
			break;
			
		case LocalDirection.Y:
			tempPosition.y=defaultVal;
			break;
			
		case LocalDirection.Z:
			tempPosition.z=defaultVal;
			break;
		}
		transform.localPosition = tempPosition;
	}
}
