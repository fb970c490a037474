/*
 * Builds the daily-challenge level path and scrolls the camera over it vertically with drag and
 * inertia. Start adds instantiated theme pieces under "AllLevels" until their LoadThisLevel
 * children cover LcontrollerNew.totallevels_dc. It then numbers every level in order, sets each
 * one's reward label, and sets its lock from a stored unlock count. Update turns vertical drag
 * into a decaying offset and clamps y between MinVal and MaxVal, which Start recomputes.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeModeCam : MonoBehaviour {
	
	private bool onpress;
	private Vector3 diff = new Vector3();
	private float offset = 0.0023f;
	private float ydiff;
	public float distance_to_attach = 32.65f;
	private float inity;
	
	
	public float PathStartVal;
	public float PathDistance;
	public GameObject[] Themes;
	
	
	private float MinVal = 5.5f;
	private float MaxVal = 4.17f;
	
	private List<GameObject> levels = new List<GameObject>();
	private List<GameObject> Dclevels = new List<GameObject>();
	public static int DailyChallengeTotlevels = 10;
	
	
	public List<GameObject> pieces = new List<GameObject>();
	
	[HideInInspector]
	public float CameraOccupancy = 10;
	
	// Use this for initialization
	
	void Start () {
		
		DailyChallengeMode();
	}
	
	int Dcno = 1;
	
	int DCMoney1 = 50;
	int DCMoney2 = 100;
	
	void DailyChallengeMode()
	{
		DailyChallengeTotlevels = LcontrollerNew.totallevels_dc;
		
		int id= 0;
		
		// Counting starts from pieces[0], so the list must already hold at least one piece before
		// Start.
		int totalLevels = pieces[id].GetComponentsInChildren<LoadThisLevel>().Length;
		
		Debug.Log(DailyChallengeTotlevels + " t levels " + totalLevels);
		int loopVal = 0;
		while(totalLevels < DailyChallengeTotlevels)
		{
			loopVal %= Themes.Length;
			GameObject go = (GameObject)Instantiate(Themes[loopVal]);
			
			go.transform.parent = GameObject.Find("AllLevels").transform;
			go.transform.localScale = new Vector3(1, 1, 1);
			// Each new piece sits PathDistance above the previous one on local y.
			go.transform.localPosition = new Vector3(0, PathStartVal, 0);
			pieces.Add(go);
			PathStartVal += PathDistance;
			
			id++;
			totalLevels += pieces[id].GetComponentsInChildren<LoadThisLevel>().Length;
		}
		
		
		// This uses integer division: 25 levels gives PathDistance 2 and MinVal -(3*(8-3)) = -15,
		// while 10 levels gives 1 and MinVal -3. The placement loop is already done at this point,
		// so the new PathDistance only feeds MinVal.
		PathDistance = DailyChallengeTotlevels / 10;
		MinVal = -(3f * ((4f * PathDistance) - 3f));
		Debug.Log(MinVal + "min" + PathDistance);
		
		for(int i = 0; i<pieces.Count; i++)
		AssignChallengeLevs(pieces[i]);
		
		for(int i = 0; i<Dclevels.Count; i++)
		{
			// An index below the stored count is unlocked; a count of 3 opens DCLevel1–DCLevel3. A
			// missing key reads as 0, so every level stays locked.
			if(i < PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge))
				Dclevels[i].GetComponent<LoadThisLevel>().isLockedDcm = false;
			else
				Dclevels[i].GetComponent<LoadThisLevel>().isLockedDcm = true;
			
			Dclevels[i].GetComponent<LoadThisLevel>().CheckChallengeLocks();
		}
	}
	
	void AssignChallengeLevs(GameObject pce)
	{
		LoadThisLevel[] lev = pce.GetComponentsInChildren<LoadThisLevel>();
		
		for(int i=0; i < lev.Length; i++)
		{
			
			GameObject go = lev[i].gameObject;
			// Dcno carries on across pieces, so levels are numbered in the order of pieces and
			// then of each piece's children, and the labels are looked up on the level's parent.
			go.name = "DCLevel" + Dcno;
			
			TextMesh lev_txt = go.transform.parent.FindChild("Lev_No").GetComponent<TextMesh>();
			lev_txt.text = Dcno.ToString();
			
			TextMesh rw_txt = go.transform.parent.FindChild("reward_txt").GetComponent<TextMesh>();
			// Levels 1–10 show the 50-coin reward and later levels show 100.
			if(Dcno < 11)
			rw_txt.text = "Reward " + DCMoney1 + " coins";
			else
			rw_txt.text = "Reward " + DCMoney2 + " coins";
			
			lev[i].clevel = Dcno;
			Dclevels.Add(go);
			Dcno++;
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{
			onpress = true;
			inity = Input.mousePosition.y;
		}
		if(Input.GetMouseButtonUp(0))
		{
			onpress = false;
		}
		
		if(onpress)
		{
			ydiff = Input.mousePosition.y - inity;
			inity = Input.mousePosition.y;
			// While held, the frame's vertical pixel movement times 0.013 becomes the offset;
			// after release it decays 5% per frame.
			offset = ydiff*0.013f;
		}
		else
		{
			offset = offset*0.95f;
		}
		
		
		// The object moves against the offset along its own y, so dragging upward lowers the
		// camera.
		gameObject.transform.Translate(0,-offset,0);
		
		// When either limit is hit, x is also reset to 0.
		if(gameObject.transform.localPosition.y <= MinVal)
		{
			gameObject.transform.localPosition = new Vector3(0, MinVal, gameObject.transform.localPosition.z);
		}
		if(gameObject.transform.localPosition.y >= MaxVal)
		{
			gameObject.transform.localPosition = new Vector3(0, MaxVal, gameObject.transform.localPosition.z);
		}
	}
}
