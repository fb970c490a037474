/*
 * Moves the object each frame along a direction picked once in Start, with gravity optionally
 * added.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
	public float speed = 30.0f;
	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;
	public bool gravity;
	private Vector3 dir;

	// Use this for initialization
	void Start ()
	{
		// The normalized random vector is masked per axis by axis and then offset by baseDir; with
		// the default forward axis, only z survives.
		dir = new Vector3(Random.Range(0.0f,360.0f),Random.Range(0.0f,360.0f),Random.Range(0.0f,360.0f)).normalized;
		dir.Scale(axis);
		dir += baseDir;
	}

	// Update is called once per frame
	void Update ()
	{
		transform.Translate(dir*speed*Time.deltaTime);

		if(gravity)
		{
			transform.Translate(Physics.gravity * Time.deltaTime);
		}
	}
}
