/*
 * Delegate type for 2D light events, passing the affected GameObject and the light emitter
 * involved.
 */
using UnityEngine;

public delegate void Light2DEvent(GameObject obj, Light2DEmitter hitObject);
