/*
 * Slides two door objects apart and together with iTween: Awake and OpenDoors move doorUp to y 16
 * and doorDown to y -16 over 10 seconds after a delay, and CloseDoors brings them to y 4.87 and
 * -4.23 in 0.55 seconds with a cubic ease-out.
 */
using UnityEngine;

public class Doors_dallelix : MonoBehaviour
{
	private void Awake()
	{
		iTween.MoveTo(this.doorUp, iTween.Hash(new object[]
		{
			"y",
			16,
			"time",
			10,
			"delay",
			0.2f
		}));
		iTween.MoveTo(this.doorDown, iTween.Hash(new object[]
		{
			"y",
			-16,
			"time",
			10,
			"delay",
			0.2f
		}));
	}

	public void CloseDoors()
	{
		iTween.MoveTo(this.doorUp, iTween.Hash(new object[]
		{
			"y",
			4.87,
			"time",
			0.55,
			"easetype",
			iTween.EaseType.easeOutCubic
		}));
		iTween.MoveTo(this.doorDown, iTween.Hash(new object[]
		{
			"y",
			-4.23,
			"time",
			0.55,
			"easetype",
			iTween.EaseType.easeOutCubic
		}));
	}

	public void OpenDoors(float delayy = 1f)
	{
		iTween.MoveTo(this.doorUp, iTween.Hash(new object[]
		{
			"y",
			16,
			"time",
			10f,
			"delay",
			delayy
		}));
		iTween.MoveTo(this.doorDown, iTween.Hash(new object[]
		{
			"y",
			-16,
			"time",
			10f,
			"delay",
			delayy
		}));
	}

	public GameObject doorUp;

	public GameObject doorDown;
}
