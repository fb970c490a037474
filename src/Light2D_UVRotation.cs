using UnityEngine;

/// <summary>
/// RequireComponent guarantees the emitter that Start fetches.
/// </summary>
[RequireComponent(typeof(Light2DEmitter))]
public class Light2D_UVRotation : MonoBehaviour {
	
	Light2DEmitter emitter;
	public float speed = 5;
	// Use this for initialization
	void Start () {
		emitter = GetComponent<Light2DEmitter>();
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by frame time, so the UV value moves speed units per second.
		emitter.uvVariable+=Time.deltaTime*speed;
	}
}
