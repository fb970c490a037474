/*
 * Builds a scrolling level-select strip and moves its camera. On start it clones piece prefabs
 * until their level slots pass totallevels. It then lays the pieces from index 4 onward side by
 * side, numbers each non-"BG" child as a level, and locks or unlocks every level against the saved
 * unlocked count. Each frame, while the level-selection page shows, a mouse drag slides the camera
 * with fading momentum, clamped between zero and a limit set by the piece count.
 */
using UnityEngine;
using System.Collections.Generic;

public class LcontrollerNew : MonoBehaviour {
	int index;
	public List<GameObject> pieces = new List<GameObject>();
	List<GameObject> levels = new List<GameObject>();
	/// <summary>
	/// Horizontal gap between consecutive pieces; it also scales the camera's right-hand limit in
	/// Update.
	/// </summary>
	float distance_to_attach = 20.4f;

	/// <summary>
	/// Next level number to hand out; it starts at 1 and keeps counting across every AssignLevs
	/// call, so numbering runs on from one piece to the next.
	/// </summary>
	int no = 1;
	Vector3 camdif = new Vector3();
	Vector3 initposi = new Vector3();
	Vector3 diff = new Vector3();
	float offset = 0.0023f;
	public GameObject cam;
	public Material Lock, Unlock;
    public static bool isEnabled = true;
    public static int totallevels = 500;
    public static int totallevels_dc = 10;
    public static int totalwithDcLevels = 2000;
    /// <summary>
    /// Set in Awake to the latest instance, so other classes reach it statically.
    /// </summary>
    public static LcontrollerNew obj;
    int currentLevel;
    public static bool isChallengemode;
    bool onpress;
    float xdiff;
    float initx;
    
    void Awake() {
        obj = this;
    }
	

	// Use this for initialization
	void Start () {
        NewStart();
	}

    public static void StarsStringSet()
    {
        Debug.Log(totalwithDcLevels + " heloo " + PlayerPrefs.GetString(StoreManager.levelstarsStr).Length);
        string str = string.Empty;
        char[] arr = PlayerPrefs.GetString(StoreManager.levelstarsStr,string.Empty).ToCharArray();
        // Pads only when the stored string is shorter, e.g. a stored "21" becomes "21" followed by
        // 1998 '0' characters for 2000 levels; a longer string is left untouched.
        if(totalwithDcLevels > arr.Length)
        {
            for (int i = 0; i < totalwithDcLevels; i++)
            {
                if (i < arr.Length)
                {
                    str += arr[i];
                }
                else
                {
                    str += '0';
                }
            }
            PlayerPrefs.SetString(StoreManager.levelstarsStr, str);
            // The padded string is sent on only when InitializeParseUser.mee exists and FB reports
            // a login.
            if(InitializeParseUser.mee && FB.IsLoggedIn)
            {
                InitializeParseUser.mee.saveUserDataToParse(StoreManager.levelstarsStr, str);
            }
        }
    }

    void NewStart()
    {

        // PlayerPrefs.GetInt returns 0 for a missing key.
        currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
        index = 0;
        isEnabled = true;
        int p = 0; //no. of pieces
        int count = 0;
        Debug.Log(count + "Quarebex" + totallevels);
        // Each clone adds its child count minus one to count; cloning stops once count exceeds
        // totallevels.
        while (count <= totallevels)
        {          
			pieces.Add(Instantiate(pieces[p]) as GameObject); 
            p++;
            count = count + pieces[p].transform.childCount - 1;
        }
        Debug.Log(pieces.Count + "..."  + count + ".." + totallevels);
        // Only pieces from index 4 onward get level numbers; index 4 keeps its own position and
        // each later piece sits distance_to_attach right of the one before, e.g. index 6 is 40.8
        // units right of index 4.
        for (int i = 4; i < pieces.Count; i++)
        {
            if (i > 4)
            {
              pieces[i].transform.position = pieces[i - 1].transform.position + new Vector3(distance_to_attach, 0, 0);
            }
            AssignLevs(pieces[i]);            
        }
        for (int i = 0; i < levels.Count; i++)
        {
            // A saved count of 3 unlocks Level1 to Level3 (indices 0 to 2) and locks the rest.
            if (i < PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr))
            {
                levels[i].GetComponent<LoadThisLevel>().isLocked = false;
            }
            else
            {
                levels[i].GetComponent<LoadThisLevel>().isLocked = true;
             }
            levels[i].GetComponent<LoadThisLevel>().CheckLocks();
        }
        LController.obj.StandOnLevel("" + currentLevel);
    }
    void AssignLevs(GameObject pce)
    {
        for (int i = 0; i < pce.transform.childCount; i++)
        {
            // Every child not named "BG" becomes a level whose label text and LoadThisLevel.clevel
            // get the same number.
            if (pce.transform.GetChild(i).name != "BG")
            {
                GameObject obj = pce.transform.GetChild(i).gameObject;
                obj.name = "Level" + no;
                TextMesh tObj;
                tObj = obj.transform.FindChild("New Text").GetComponent<TextMesh>();
                tObj.text = no.ToString();

                obj.GetComponent<LoadThisLevel>().clevel = no;
                levels.Add(obj);
                no++;


            }
        }
    }
	// Update is called once per frame
	void Update ()
    {
        if (Farm_shop.PageNameis != "LevelSelction") return;
        if (isEnabled)
        {
            if(Input.GetMouseButtonDown(0))
            {
                onpress = true;
                initx = Input.mousePosition.x;
            }
            if(Input.GetMouseButtonUp(0))
            {
                onpress = false;
            }
            if(onpress)
            {
                // Each frame's horizontal drag becomes the camera step.
                xdiff = Input.mousePosition.x - initx;
                initx = Input.mousePosition.x;
                // A 100-pixel drag in one frame gives an offset of 1.3, so the camera moves 1.3
                // units against the drag.
                offset = xdiff * 0.013f;
            }
            else
            {
                // After release the step shrinks by 5% per frame, so the strip coasts to a stop.
                offset = offset * 0.95f;
            }
            cam.transform.Translate(-offset, 0, 0);
            if(cam.transform.position.x < 0)
            {
                cam.transform.position = new Vector3(0, cam.transform.position.y, cam.transform.position.z);
            }
        }
        // The right limit is 20.4 × (pieces.Count − 4.65), e.g. 109.14 for 10 pieces; this clamp
        // runs even when isEnabled is false.
        if (cam.transform.position.x > distance_to_attach * (pieces.Count - 3.65f) - distance_to_attach * (1f))
        {
            cam.transform.position = new Vector3(distance_to_attach * (pieces.Count-3.65f) - distance_to_attach * (1f), cam.transform.position.y, cam.transform.position.z);
        }
	}
}
