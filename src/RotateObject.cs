/*
 * Spins its object about Z at speed degrees per second.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour 
{
	public float speed = 5;
	void Update () 
	{
		transform.Rotate(0,0,speed*Time.deltaTime);
	}
}
