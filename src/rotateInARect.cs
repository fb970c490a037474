/*
 * Moves the object in a loop through the poses array with linear iTween moves, starting toward
 * poses[Targ]. Each move's duration is the distance to the next pose times speedMultiplyer.
 */
using UnityEngine;

public class rotateInARect : MonoBehaviour {
		
		public int Targ = 1;
		public float timeToTake;
		
		public Transform[] poses;

	private float speedMultiplyer = 0.5f;
			private float distance;

	
		void Awake () {
		
			float distanceBetweenMainMenuButtons = Vector3.Distance (transform.localPosition, poses [Targ].localPosition);
			// For the first move the duration is the distance divided by the Inspector value of
			// timeToTake, then halved: distance 4 with timeToTake 2 gives 1 second.
			timeToTake = (distanceBetweenMainMenuButtons / timeToTake) * speedMultiplyer;
			Moveit ();

		}
		
		// Update is called once per frame
		void Update () {
			 distance = Vector3.Distance (this.transform.localPosition, poses [Targ].localPosition);

			// Once within 0.001 of the target, Targ advances and wraps to 0 after the last pose.
			if(distance<0.001f){
				if(Targ<poses.Length-1)
				{
					Targ++;
				}
				else{
					Targ=0;
				}

				float distanceBetweenMainMenuButtons = Vector3.Distance (transform.localPosition, poses [Targ].localPosition);
				// timeToTake is reset to 1, so every later move lasts half its distance: 3 units
				// take 1.5 seconds.
				timeToTake = 1;
				timeToTake = (distanceBetweenMainMenuButtons / timeToTake) * speedMultiplyer;
				Moveit ();
			}
		}


	void Moveit()
	{
		iTween.MoveTo (this.gameObject, iTween.Hash ("position", poses [Targ].localPosition, "time", timeToTake, "easeType", iTween.EaseType.linear, "islocal", true));
	}
	
}
