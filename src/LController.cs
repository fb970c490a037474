/*
 * Runs the level-selection map. Awake publishes the instance in the static obj, hides
 * SliderControlHorizontal.mee when present, reads the unlocked-level count and places the camera
 * from PrevLevelXpos. StandOnLevel picks the levels the marker travels between. MoveIcon tweens
 * the marker and the camera, then after two seconds MoveiconAnim starts a bobbing loop and, on
 * forward moves, opens the target level. Update turns vertical mouse drags into a decaying offset
 * that cancels directClick.
 */
using UnityEngine;
using System.Collections.Generic;


public class LController : MonoBehaviour
{
	bool onpress;
	float ydiff;
    float inity;
	bool isMoving;
	public static LController obj;
    public float distance_to_attach = 32.65f;
    List<GameObject> levels = new List<GameObject>();

    private Vector3 camdif = new Vector3();
    private Vector3 initposi = new Vector3();
    private Vector3 diff = new Vector3();
    private float offset = 0.0023f;
    private Vector3 speed = new Vector3(0, 2.0f, 0);

    int no = 1;
    public static int totallevels = 500;
    private int index;
    private Vector3 focus_dist;
    public GameObject MovingIcon1;
    private int currentLevel;
    public static bool isEnabled = true;
    public static bool directClick = true;
    public static bool isnextClicked;
    private bool checkCurrentlevel;
	public static bool lcpause = false;
    /// <summary>
    /// Static, so the value carries over to later instances. MoveIcon writes it, clamped to at
    /// least 0, and Awake reads it back.
    /// </summary>
    public static float PrevLevelXpos = 0.6f;

    private static bool CalledAwake = false;

    public GameObject MyCamera;


    void Awake()
    {
        CalledAwake=true;
        obj = this;
        if(SliderControlHorizontal.mee != null)
        {
            SliderControlHorizontal.mee.HideMe();
        }

        // Stored one below the unlocked count. StandOnLevel re-reads the count without
        // subtracting.
        currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) - 1;

        // The camera starts 0.5 left of the last target. The default 0.6 gives x = 0.1.
        MyCamera.transform.position = new Vector3((PrevLevelXpos - 0.5f), MyCamera.transform.position.y,
                                          MyCamera.transform.position.z);
    }

    void Start()
    {
    }

    void StandOnLevelIcon()
    {
        StandOnLevel("" +currentLevel);
    }


    void CallInAwake()
    {    
        StarsStringSet();
    }


    /// <summary>
    /// Pads the saved star record with '0' so it has one character per level, and leaves it
    /// untouched when it is already at least totallevels long. With 500 levels, a stored "312"
    /// becomes "312" followed by 497 zeros.
    /// </summary>
    public static void StarsStringSet()
    {
        string padded = "";

        string fromstring = PlayerPrefs.GetString(StoreManager.levelstarsStr, "");
        char[] m = fromstring.ToCharArray();

        if (totallevels > m.Length)
        {
            for (int i = 0; i < totallevels; i++)
            {
                if (i < m.Length)
                {
                    padded += m[i];
                }
                else
                {
                    padded += '0';
                }
            }

            PlayerPrefs.SetString(StoreManager.levelstarsStr, padded);
            // The padded record is pushed remotely only when FB is logged in and
            // InitializeParseUser.mee exists. Otherwise it is saved locally only.
            if (InitializeParseUser.mee != null && FB.IsLoggedIn)
            {
                InitializeParseUser.mee.saveUserDataToParse(StoreManager.levelstarsStr, padded);
            }
        }
    }

    public void StandOnLevel(string no)
    {
        if (FB.IsLoggedIn)
        {
            MovingIcon1.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture = GameStateManager.UserTexture;
        }
        currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
        // With more than one level unlocked, the marker either sits on the current level or, after
        // a win with next clicked, travels there from the previous one. If Maxlevelplayed is true
        // but isnextClicked is false, neither branch runs and the marker is not placed.
        if (currentLevel > 1)
        {
            if (!WinningConditions.Maxlevelplayed)
            {
                MoveIcon(MovingIcon1, currentLevel, currentLevel);
                WinningConditions.Maxlevelplayed = false;
            }
            else if(isnextClicked && WinningConditions.Maxlevelplayed)
            {
                isnextClicked = false;

                // Passing currentLevel - 1 as the origin makes From_lvl < To_lvl, so the
                // auto-transition path in MoveIcon and MoveiconAnim runs.
                MoveIcon(MovingIcon1, currentLevel - 1, currentLevel, true);
                WinningConditions.Maxlevelplayed = false;

            }
        }
        else
        {
            MoveIcon(MovingIcon1, 1, 1);
            Debug.Log("move icon " + currentLevel);
        }
    }

    void showtargetPage()
    {
        Debug.Log("taarge page open....." + currentLevel);
        MironoLevelParserXML.currentLevel = currentLevel;
        TargetBoard.obj.ShowElements(currentLevel);
    }

    int From_lvl, To_lvl;


    public void MoveIcon(GameObject fc, int frm_no, int to_lno, bool IsNewLevel=false)
    {
            Debug.Log("Move icon " + frm_no + " ----> " + to_lno);

        // Saved before the clamps below, so the forward-move checks compare the raw arguments.
        From_lvl = frm_no;
        To_lvl = to_lno;

        if (frm_no < 1)
        {
            frm_no = 1;
        }

        if (to_lno < 1)
        {
            to_lno = 1;
        }

        // Needs scene objects named "Level" plus the number. The -0.3 z keeps the marker in front
        // of the icon.
        fc.transform.position = GameObject.Find("Level" + frm_no).transform.position + new Vector3(0, 0, -0.3f);
        tempObj = fc;
        tmppos = GameObject.Find("Level" + to_lno).transform.position;
        
        iTween.MoveTo(tempObj, iTween.Hash("x", tmppos.x, "y",
                  tmppos.y, "time", 1, "delay", 0.5, "easeType", iTween.EaseType.easeOutSine));

        // The clamp happens after the marker tween has been started, so only the camera target and
        // PrevLevelXpos are limited to x >= 0.
        if(tmppos.x <= 0)
        {
            tmppos.x = 0;
        }

        PrevLevelXpos = tmppos.x;
        iTween.MoveTo(MyCamera, iTween.Hash("x", tmppos.x));

        // Two seconds covers the 0.5 s delay plus the 1 s tween before bobbing starts.
        Invoke("MoveiconAnim", 2.0f);


        // For example, MoveIcon(icon, 4, 5, true) shows AutoTrans_obj now, and MoveiconAnim opens
        // level 5 two seconds later.
        if(From_lvl < To_lvl)
        {
            Farm_shop.mee.AutoTrans_obj.SetActive(true);
            Farm_shop.PageNameis = "LevelSelction_auto";

        }
    }


    private Vector3 tmppos;
    GameObject tempObj;


    public void AutoOpenLevel(int AutoLevelNum)
    {
        // Sets the level number in both MironoLevelParserXML and LoadThisLevel, then hides the
        // auto-transition object shown by MoveIcon.
        MironoLevelParserXML.currentLevel = AutoLevelNum;
        LoadThisLevel.lvlnum = AutoLevelNum;
        Farm_shop.PageNameis = "LevelSelction";
        Farm_shop.mee.AutoTrans_obj.SetActive(false);

        TargetBoard.obj.ShowElements(1);

    }

    void MoveiconAnim()
    {
        // MoveFrom with pingPong keeps the marker bobbing 0.2 units in local y.
        iTween.MoveFrom(MovingIcon1, iTween.Hash("y", MovingIcon1.transform.position.y + 0.2, "time", 1, "delay", 0.25,
                  "easeType", iTween.EaseType.linear, "islocal", true, "looptype", iTween.LoopType.pingPong));

        if (From_lvl < To_lvl)
        {
            AutoOpenLevel(To_lvl);
        }
    }

    public void MoveIcon(GameObject fc, int frm_no, int to_lno, float bufferZ)
    {
        if (frm_no < 1)
        {
            frm_no = 1;
        }
        if (to_lno < 1)
        {
            to_lno = 1;
        }
        // This overload lines up with each level's "New Text" child and uses fixed z values
        // instead of only an offset.
        fc.transform.position = GameObject.Find("Level" + frm_no).transform.FindChild("New Text").transform.position + new Vector3(0, 0, -0.92f);
        Vector3 temp = GameObject.Find("Level" + to_lno).transform.FindChild("New Text").transform.position;
        iTween.MoveTo(fc, iTween.Hash("x", temp.x, "y", temp.y, "z", -1.03, "time", 1, "delay", 0.5, "easeType", iTween.EaseType.easeOutSine));
    }

    void Update()
    {
        if (lcpause)
        {
            return;
        }

        if (isEnabled)
        {
            if (Input.GetMouseButtonDown(0))
            {
                onpress = true;
                inity = Input.mousePosition.y;
            }

            if (Input.GetMouseButtonUp(0))
            {
                onpress = false;
            }

            if (onpress)
            {
                // The offset comes from the per-frame change in y, not from the total drag. A
                // 10-pixel move in one frame gives 0.13.
                ydiff = Input.mousePosition.y - inity;
                inity = Input.mousePosition.y;
                offset = ydiff * 0.013f;
            }
            else
            {
                // After release, the offset shrinks by 5% each frame.
                offset = offset * 0.95f;
            }

            // Any frame moving more than about 3.85 pixels (0.05 / 0.013) treats the gesture as a
            // drag, and this code never sets directClick back to true.
            if (offset > 0.05f || offset < -0.05f)
            {
                directClick = false;
            }
        }
    }

    
}
