// Stand-in for the Light2D package (outside code): the emitter's UV value only; nothing is lit.
using UnityEngine;

public class Light2DEmitter : MonoBehaviour
{
	public float uvVariable;
}
