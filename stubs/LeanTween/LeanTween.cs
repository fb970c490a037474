// Stand-in for the LeanTween tweening library (outside code): turns an object to the given
// angles over the time, through the iTween stand-in.
using UnityEngine;

public static class LeanTween
{
	public static void rotate(GameObject target, Vector3 to, float time)
	{
		iTween.RotateTo(target, iTween.Hash("rotation", to, "time", time, "easetype", iTween.EaseType.linear));
	}
}
