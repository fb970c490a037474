/*
 * Turns off emission on every child particle system in Awake, then a coroutine turns emission back
 * on and plays them one frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;

	void Awake()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem ps in systems)
		{
			ps.enableEmission = false;
		}
		StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame()
	{
		// Yielding null waits exactly one frame before emission resumes.
		yield return null;

		foreach(ParticleSystem ps in systems)
		{
			ps.enableEmission = true;
			ps.Play();
		}
	}
}
