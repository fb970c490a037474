/*
 * Moves objects along straight or curved routes with iTween. The FollowTarget overloads pick a
 * route by MovePath, and the Path overloads build curved routes as short point lists that iTween
 * follows at a linear rate. With no time given, travel time comes from distance: 0.05 seconds per
 * unit for the linear and arched routes. The top-to-bottom route in the first and last overloads
 * always uses 0.075 seconds per unit, whatever time is passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class PerabolicPath {

	public static void FollowTarget(GameObject obj, MovePath customPath, Vector3 TargetPosition, float TimeToTravel = -1,float fadeamount=1f , float scaleval=1 , float delayy = 0,GameObject Target = null){

		switch(customPath){

		case MovePath.Linear:
			if(TimeToTravel < 0)
				TimeToTravel =  Vector3.Distance(obj.transform.position, TargetPosition) * 0.05f;
			iTween.MoveTo(obj, iTween.Hash("position", TargetPosition, "time", TimeToTravel));
			break;

		case MovePath.Perabolic:
			if(TimeToTravel < 0)
				TimeToTravel =  Vector3.Distance(obj.transform.position, TargetPosition) * 0.05f;
			// The fade starts 0.3 seconds before arrival, shifted by the same delay as the move,
			// so it ends as the object lands; a 10-unit trip takes 0.5 s and fades from 0.2 s.
			iTween.FadeTo(obj, iTween.Hash("delay",TimeToTravel-0.3f+delayy,"alpha",fadeamount,"time", 0.3f));
			iTween.MoveTo(obj, iTween.Hash("path",Path(obj.transform.position, TargetPosition), "time", TimeToTravel,"easetype",iTween.EaseType.linear, "movetopath", false,"delay",delayy));

			break;

		case MovePath.PerabolicTopToBottom:
			TimeToTravel  =  Vector3.Distance(obj.transform.position, TargetPosition) * 0.075f;
			// Same timing for scaling, so scaleval is reached just as the move ends.
			iTween.ScaleTo(obj, iTween.Hash("delay",TimeToTravel-0.3f,"x",scaleval,"y",scaleval,"time", 0.3f));
			iTween.MoveTo(obj, iTween.Hash("path",Path(obj.transform.position, TargetPosition, true), "time", TimeToTravel,"easetype",iTween.EaseType.linear, "movetopath", false));
			break;

		}

	}
	
	/// <summary>
	/// Takes a required time and has no fade or scale; its Perabolic route keeps the z values of
	/// both ends.
	/// </summary>
	public static void FollowTarget(GameObject obj, MovePath customPath, Vector3 TargetPosition, float TimeToTravel , bool noNeedScale){

		switch(customPath){
			
		case MovePath.Linear:
			iTween.MoveTo(obj, iTween.Hash("position", TargetPosition, "time", TimeToTravel));
			break;
			
		case MovePath.Perabolic:
			iTween.MoveTo(obj, iTween.Hash("path",Path(obj.transform.position, TargetPosition, false, false), "time", TimeToTravel,"easetype",iTween.EaseType.linear, "movetopath", false));
			break;
			
		case MovePath.PerabolicTopToBottom:
			iTween.MoveTo(obj, iTween.Hash("path",Path(obj.transform.position, TargetPosition, true), "time", TimeToTravel,"easetype",iTween.EaseType.linear, "movetopath", false));
			break;
			
		}
		
	}

	/// <summary>
	/// Builds a three-point arc, or four points when isTopToBottom; by default both z values are
	/// zeroed first. For the arc, the middle point is a quarter of the way across in x and sits
	/// below the start by a sixteenth of the rise: from (0,0) to (8,16) it is (2,-1).
	/// </summary>
	public static Vector3[] Path(Vector3 initialPos, Vector3 targetPos, bool isTopToBottom = false,bool isZvalueInCorrect = true){
		
		
		List<Vector3> Path1 = new List<Vector3>();
		
		
		if(isZvalueInCorrect){
			initialPos.z = 0.0f;
			targetPos.z = 0.0f;
		}

		
		Path1.Add(initialPos);
		
		
		
		Vector3 temp = Vector3.zero;
		
		if(!isTopToBottom)
			temp.x = initialPos.x + (targetPos.x - initialPos.x)/4.0f;
		else
			temp.x = initialPos.x;
		
		
		
		if(!isTopToBottom)
			temp.y = initialPos.y -(targetPos.y - initialPos.y)/16.0f;
		else{
			// Top-to-bottom keeps the start x and puts the second point halfway in y, then a third
			// point past the target by a sixteenth of the drop: from (0,16) to (8,0) the points
			// are (0,8), (1,-1), (8,0).
			temp.y = targetPos.y - (targetPos.y - initialPos.y)/2;
		}
		
		
		temp.z = Mathf.Min(initialPos.z, targetPos.z);
		
		Path1.Add(temp);
		
		if(isTopToBottom){
			temp.x = initialPos.x + (targetPos.x - initialPos.x)/8.0f;
			temp.y = targetPos.y +  (targetPos.y - initialPos.y)/16.0f;
			
			Path1.Add(temp);
		}
		
		Path1.Add(targetPos);
		
		return Path1.ToArray();
		
	}

	/// <summary>
	/// Curve that bows sideways past the target: the middle point is at half height, shifted from
	/// the target x away from the start by half the x distance clamped to 1..3. From (0,0) to
	/// (10,4), 5 clamps to 3, giving (13,2).
	/// </summary>
	public static Vector3[] Path(Vector3 initialPos, Vector3 targetPos, int curved){
		
		
		List<Vector3> Path1 = new List<Vector3>();
		
			initialPos.z = 0.0f;
			targetPos.z = 0.0f;

		
		
		Path1.Add(initialPos);
		
		
		
		Vector3 temp = Vector3.zero;
		float value = Mathf.Abs((targetPos.x-initialPos.x)/2.0f);
		value = Mathf.Clamp(value,1,3);
		if(initialPos.x > targetPos.x)
		temp.x = targetPos.x-value;
		else
		temp.x = targetPos.x+value;
		
		
		
		temp.y = initialPos.y + (targetPos.y - initialPos.y)/2;
					
		temp.z = Mathf.Min(initialPos.z, targetPos.z);

		
		Path1.Add(temp);
		
		Path1.Add(targetPos);
		
		return Path1.ToArray();
		
	}
	
	/// <summary>
	/// Here the Perabolic route uses the sideways curve with no delay, and the top-to-bottom route
	/// always scales to 1.
	/// </summary>
	public static void FollowTarget(GameObject obj, MovePath customPath, Vector3 TargetPosition,Vector3 pos, float TimeToTravel = -1){

		switch(customPath){

		case MovePath.Linear:
			if(TimeToTravel < 0)
			TimeToTravel =  Vector3.Distance(obj.transform.position, TargetPosition) * 0.05f;
			iTween.MoveTo(obj, iTween.Hash("position", TargetPosition, "time", TimeToTravel));
			break;

		case MovePath.Perabolic:

			
			if(TimeToTravel < 0)
			TimeToTravel =  Vector3.Distance(obj.transform.position, TargetPosition) * 0.05f;
			
			iTween.MoveTo(obj, iTween.Hash("path",Path(obj.transform.position, TargetPosition,1 ), "time", TimeToTravel,"easetype",iTween.EaseType.linear, "movetopath", false,"delay",0));
			
			break;
			
		case MovePath.PerabolicTopToBottom:
			TimeToTravel  =  Vector3.Distance(obj.transform.position, TargetPosition) * 0.075f;
			iTween.ScaleTo(obj, iTween.Hash("delay",TimeToTravel-0.3f,"x",1,"y",1,"time", 0.3f));
			iTween.MoveTo(obj, iTween.Hash("path",Path(obj.transform.position, TargetPosition, true), "time", TimeToTravel,"easetype",iTween.EaseType.linear, "movetopath", false));
			break;
	
		}

	}
}
