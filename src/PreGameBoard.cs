/*
 * Builds the pre-level goal panel. CheckLevelData reads the current level from BalaLevelParserXML
 * and shuffles and pads the candy targets into NumsToGetStarting. ShowObjects then instantiates
 * one icon and count label per goal under TargetsHolder, laid out left to right, and Missionlabel
 * writes the mission text. ShowButtons separately hides the close button, boosters and buttons and
 * brings them back one after another with iTween; Awake must have run first, because it records
 * the scales that tween restores. Animal rescue levels skip every goal icon and show FoxChar with
 * a fixed mission line instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreGameBoard : MonoBehaviour
{
    /// <summary>
    /// Goal count per candy type after pushToAry, indexed like pregame_pieces; it has at least nine
    /// entries once CheckLevelData has run, and zero means no icon.
    /// </summary>
    public static int[] NumsToGetStarting = new int[11];
    /// <summary>
    /// Index of the treasure prefab last picked by ShowObjects; being static, it keeps the last
    /// pick across instances.
    /// </summary>
    public static int TreasuretoCome = 0;
    /// <summary>
    /// Index into pregame_CharPiece last picked for the character goal, from 0 to 3.
    /// </summary>
    public static int Dallelix_charToCome = 0;
    public GameObject FoxChar;
    /// <summary>
    /// Running count of candy icons placed, kept across calls because it is static and ShowObjects
    /// never resets it.
    /// </summary>
    public static int myCountt = 0;
    public GameObject[] pregame_pieces;
    public GameObject[] pregame_Tresures;
    public GameObject[] pregame_CharPiece;
    public GameObject[] pregame_panels;
    public GameObject[] pregame_cyvizaPieces;
    public GameObject Foxthing;
    public GameObject[] Buttons;
    public GameObject CloseButton;
    public GameObject[] Boosters;

    private GameObject img;
    public GameObject textHolder;

    public TextMesh Mission_txt;
    public TextMesh Mission2_txt;
    public TextMesh Level_txt;

    /// <summary>
    /// Layout for goal icons: slot c sits at x = (c - Cx) * spacing, so slot 0 is at -2.25 and slot
    /// 3 at 0.45.
    /// </summary>
    private float Cx = 2.5f;
    private float Cy = -0.05f;
    private float spacing = 0.9f;
    /// <summary>
    /// Count labels made by ShowObjects: indices from 0 for candy types, 5 to 11 for treasure,
    /// rock, lock, frozen, character, shaded panel and merge, and 12 to 15 for pregame_cyvizaPieces
    /// 1 to 4.
    /// </summary>
    private TextMesh[] desc = new TextMesh[21];

    private float TextMoveX = 0.25f;

    public GameObject TargetsHolder;

    /// <summary>
    /// Last board that ran CheckLevelData.
    /// </summary>
    public static PreGameBoard mee;
    /// <summary>
    /// Local scales captured in Awake and index-matched to Buttons and Boosters, so each entrance
    /// tween restores the scene-set size.
    /// </summary>
    Vector3[] buttonsScales;
    Vector3[] boostersScales;
    Vector3 Tp;
    /// <summary>
    /// X position of TargetsHolder for one to five goals, moving left as more icons are shown; the
    /// index is the goal count minus one.
    /// </summary>
    float[] targetHolderPos = new float[] { 2.25f, 1.8f, 1.3f, 0.9f, 0.45f };



    /// <summary>
    /// Records this instance in mee, shows the level number, and builds NumsToGetStarting before
    /// ShowObjects, which reads that array, so the order matters.
    /// </summary>
    public void CheckLevelData()
    {
        mee = this;
        if (LcontrollerNew.isChallengemode)
        {
            // Takes 999 off the shared currentLevel before it is shown, so 1003 becomes LEVEL 4;
            // the change stays in BalaLevelParserXML.
            BalaLevelParserXML.currentLevel = BalaLevelParserXML.currentLevel - 999;
        }
        Level_txt.text = "LEVEL " + BalaLevelParserXML.currentLevel;
        NumsToGetStarting = pushToAry(BalaLevelParserXML.currentLevelVo.collectTargets).ToArray();
        ShowObjects();
    }

    void Awake()
    {
        setDefaults();
    }

    /// <summary>
    /// Runs from Awake, before any tween has touched the objects, so the stored scales are the ones
    /// set in the scene.
    /// </summary>
    void setDefaults()
    {

        buttonsScales = new Vector3[Buttons.Length];

        for (int i = 0; i < buttonsScales.Length; i++)
        {
            buttonsScales[i] = Buttons[i].transform.localScale;

        }
        boostersScales = new Vector3[Boosters.Length];

        for (int i = 0; i < boostersScales.Length; i++)
        {
            boostersScales[i] = Boosters[i].transform.localScale;

        }
    }

    void makeObjectsDeactive()
    {
        // Loops over the stored scale arrays, whose lengths equal Buttons and Boosters as set in
        // Awake.
        for (int i = 0; i < buttonsScales.Length; i++)
        {
            Buttons[i].SetActive(false);
        }
        for (int i = 0; i < boostersScales.Length; i++)
        {
            Boosters[i].SetActive(false);
        }

        CloseButton.SetActive(false);
    }

    /// <summary>
    /// Hides everything first so nothing shows during the delay, then starts the staggered
    /// entrance.
    /// </summary>
    public void ShowButtons(float waitTime)
    {


        makeObjectsDeactive();
        StartCoroutine(startTweenButtons(waitTime));

    }

    /// <summary>
    /// Timeline example with waitTime 0.5, three boosters and two buttons: close button at 0.5 s,
    /// boosters at 0.8, 0.9 and 1.0 s, buttons at 1.1 and 1.3 s.
    /// </summary>
    IEnumerator startTweenButtons(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);

        // MoveFrom starts the close button one unit below its resting spot and bounces it up into
        // place.
        iTween.MoveFrom(CloseButton, iTween.Hash("y", CloseButton.transform.localPosition.y - 1.0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
        CloseButton.SetActive(true);

        yield return new WaitForSeconds(0.3f);

        for (int i = 0; i < Boosters.Length; i++)
        {
            // Resets the booster to its captured scale in case an earlier show left it changed,
            // then fades it from half alpha and drops it from 0.2 above its resting height.
            Boosters[i].transform.localScale = boostersScales[i];
            iTween.FadeFrom(Boosters[i], iTween.Hash("alpha", 0.5f, "time", 0.3f));
            iTween.MoveFrom(Boosters[i], iTween.Hash("y", Boosters[i].transform.localPosition.y + 0.2f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
            Boosters[i].SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].transform.localScale = buttonsScales[i];
            // ScaleFrom starts each button 30% narrower and 30% taller and settles it elastically
            // at the captured scale.
            iTween.ScaleFrom(Buttons[i], iTween.Hash("x", buttonsScales[i].x * 0.7f, "y", buttonsScales[i].y * 1.3f, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
            Buttons[i].SetActive(true);

            // The Facebook connect button is hidden again when the player is logged in, after its
            // tween has already started.
            if (Buttons[i].name == "FBConnect" && FB.IsLoggedIn)
            {
                Buttons[i].SetActive(false);
            }

            yield return new WaitForSeconds(0.2f);
        }




    }

    /// <summary>
    /// Places one icon and count per goal; c counts the icons placed, giving both the next slot
    /// and, at the end, the goal count used to position TargetsHolder. Icons run left to right in
    /// the order of the checks: candies, pregame_cyvizaPieces 1 to 4, treasure, rock, lock, frozen,
    /// character, shaded panel, merge.
    /// </summary>
    void ShowObjects()
    {
        FoxChar.SetActive(false);
        int c = 0;

        TextMoveX = -TargetsHolder.transform.position.x + 0.75f;


        if (BalaLevelParserXML.currentLevelVo.collectTargets.Count > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            for (int i = 0; i < pregame_pieces.Length; i++)
            {
                // A candy type gets an icon only with a nonzero count and an index below
                // activeCandyNums; c, not i, picks the slot, so skipped types leave no gap, e.g.
                // counts [0, 12, 7] fill slots 0 and 1.
                if (NumsToGetStarting[i] > 0 && i < BalaLevelParserXML.currentLevelVo.activeCandyNums)
                {
                    img = (GameObject)Instantiate(pregame_pieces[i]);
                    img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
           
                    Debug.Log(" coming times   " + i);
                    img.transform.parent = TargetsHolder.transform;
                    if (!BalaLevelParserXML.isanimalRescueGame)
                    {
                        desc[i] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
                        desc[i].transform.parent = img.transform.parent;

                        desc[i].text = "" + NumsToGetStarting[i];
                        // Candy labels sit at y = -(Cy * 3 - 2.31) = 2.46, which is 0.49 below the
                        // icon at 2.95, with the same x.
                        desc[i].transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.31f), -2.31f);
                    }
                    // y = -(-0.15 - 2.8) = 2.95; with c = 1, x is (1 - 2.5) * 0.9 = -1.35.
                    img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
                    c++;
                    myCountt++;
                    print(name + " check ^^  " + myCountt);
                }
            }
        }
        if (BalaLevelParserXML.currentLevelVo.collect_HTargets > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            img = (GameObject)Instantiate(pregame_cyvizaPieces[1]);
            img.transform.parent = TargetsHolder.transform;
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            desc[12] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[12].text = "" + BalaLevelParserXML.currentLevelVo.collect_HTargets;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[12].transform.parent = img.transform.parent;
            // Non-candy labels sit 0.6 below their icon, at y 2.35, rather than the 0.49 used for
            // candies.
            desc[12].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }
        if (BalaLevelParserXML.currentLevelVo.collect_VTargets > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            img = (GameObject)Instantiate(pregame_cyvizaPieces[2]);
            img.transform.parent = TargetsHolder.transform;
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            desc[13] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[13].text = "" + BalaLevelParserXML.currentLevelVo.collect_VTargets;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[13].transform.parent = img.transform.parent;
            desc[13].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }
        if (BalaLevelParserXML.currentLevelVo.collect_LT_Targets > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            img = (GameObject)Instantiate(pregame_cyvizaPieces[3]);
            img.transform.parent = TargetsHolder.transform;
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            desc[14] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[14].text = "" + BalaLevelParserXML.currentLevelVo.collect_LT_Targets;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[14].transform.parent = img.transform.parent;
            desc[14].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }
        if (BalaLevelParserXML.currentLevelVo.collect_S5_Targets > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            img = (GameObject)Instantiate(pregame_cyvizaPieces[4]);
            img.transform.parent = TargetsHolder.transform;
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            desc[15] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[15].text = "" + BalaLevelParserXML.currentLevelVo.collect_S5_Targets;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[15].transform.parent = img.transform.parent;
            desc[15].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }

        if (BalaLevelParserXML.currentLevelVo.treasuresCount > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            // Random.Range with int bounds excludes the maximum, so the treasure prefab index is
            // 8, 9 or 10.
            TreasuretoCome = Random.Range(8, 11);
            img = (GameObject)Instantiate(pregame_Tresures[TreasuretoCome]);

            img.transform.parent = TargetsHolder.transform;

            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            desc[5] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[5].text = "" + BalaLevelParserXML.currentLevelVo.treasuresCount;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[5].transform.parent = img.transform.parent;
            desc[5].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }
        if (BalaLevelParserXML.currentLevelVo.rockCount > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            img = (GameObject)Instantiate(pregame_panels[2]);
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            img.transform.parent = TargetsHolder.transform;
            desc[6] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[6].text = "" + BalaLevelParserXML.currentLevelVo.rockCount;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[6].transform.parent = img.transform.parent;
            desc[6].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }
        if (BalaLevelParserXML.currentLevelVo.lockCount > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            img = (GameObject)Instantiate(pregame_panels[1]);
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            img.transform.parent = TargetsHolder.transform;
            desc[7] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[7].text = "" + BalaLevelParserXML.currentLevelVo.lockCount;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[7].transform.parent = img.transform.parent;
            desc[7].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }
        if (BalaLevelParserXML.currentLevelVo.FrozenCount > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            img = (GameObject)Instantiate(pregame_panels[0]);
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            img.transform.parent = TargetsHolder.transform;
            desc[8] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[8].text = "" + BalaLevelParserXML.currentLevelVo.FrozenCount;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[8].transform.parent = img.transform.parent;
            desc[8].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }
        if (BalaLevelParserXML.currentLevelVo.CharCount > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            Dallelix_charToCome = Random.Range(0, 4);
            // With merge goals the character is limited to index 2 or 3.
            if (BalaLevelParserXML.currentLevelVo.mergeCount > 0)
            {
                Dallelix_charToCome = Random.Range(2, 4);
            }
            img = (GameObject)Instantiate(pregame_CharPiece[Dallelix_charToCome]);
            img.transform.parent = TargetsHolder.transform;
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            desc[9] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[9].text = "" + BalaLevelParserXML.currentLevelVo.CharCount;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[9].transform.parent = img.transform.parent;
            desc[9].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }
        if (BalaLevelParserXML.currentLevelVo.ShaddedpanelCount > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            img = (GameObject)Instantiate(pregame_panels[3]);
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            img.transform.parent = TargetsHolder.transform;
            desc[10] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[10].text = "" + BalaLevelParserXML.currentLevelVo.ShaddedpanelCount;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[10].transform.parent = img.transform.parent;
            desc[10].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;
        }
        if (BalaLevelParserXML.currentLevelVo.mergeCount > 0 && !BalaLevelParserXML.isanimalRescueGame)
        {
            img = (GameObject)Instantiate(pregame_cyvizaPieces[0]);
            img.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            img.transform.parent = TargetsHolder.transform;
            desc[11] = ((GameObject)Instantiate(textHolder)).GetComponent<TextMesh>();
            desc[11].text = "" + BalaLevelParserXML.currentLevelVo.mergeCount;
            img.transform.localPosition = new Vector3((c - Cx) * spacing, -(Cy * 3 - 2.8f), -2.31f);
            desc[11].transform.parent = img.transform.parent;
            desc[11].transform.localPosition = img.transform.localPosition + new Vector3(0, -0.6f, 0);
            c++;

        }

        // In animal rescue every goal check above is false, so c stays 0 and only the fox is
        // shown.
        if (BalaLevelParserXML.isanimalRescueGame)
        {
            FoxChar.SetActive(true);
        }
        if (BalaLevelParserXML.isanimalRescueGame)
        {
            Tp = new Vector3((6 - c) / 2, 0, 0);
        }
        else
        {
            Tp = new Vector3((6.2f - c) / 2, 0, 0);
        }


        // With no goals there is no position to look up. Only five positions exist, so more than
        // five goals take the fifth.
        if (c > 0)
        {
            Vector3 pos = TargetsHolder.transform.localPosition;
            // Three goals pick index 2, giving x = 1.3; seven goals pick index 4, giving x = 0.45.
            pos.x = targetHolderPos[Mathf.Min(c, targetHolderPos.Length) - 1];
            TargetsHolder.transform.localPosition = pos;
        }


        // Fades the holder, with every icon and label under it, in from alpha 0 over 0.5 s after a
        // 0.6 s delay.
        iTween.FadeFrom(TargetsHolder.gameObject, iTween.Hash("alpha", 0, "time", 0.5, "delay", 0.6, "islocal", true, "easetype", "Linear"));
        Missionlabel();
    }
    /// <summary>
    /// After one second, reparents the given object under TargetsHolder so it follows the holder's
    /// position and fade.
    /// </summary>
    IEnumerator changefoxpos(GameObject foxx)
    {
        yield return new WaitForSeconds(1);
        foxx.transform.parent = TargetsHolder.transform;
    }
    /// <summary>
    /// Score goals go to Mission2_txt and leave Mission_txt empty; otherwise Mission_txt gets the
    /// reach-the-target line. A timebase above zero wins over moves, e.g. score 5000, timebase 0,
    /// moves 25 gives "Score 5000 in 25 moves".
    /// </summary>
    public void Missionlabel()
    {
        Mission_txt.text = "";
        Mission2_txt.text = "";
        if (BalaLevelParserXML.currentLevelVo.score > 0)
        {
            if (BalaLevelParserXML.currentLevelVo.timebase > 0)
                Mission2_txt.text = "Score " + BalaLevelParserXML.currentLevelVo.score + " in " + BalaLevelParserXML.currentLevelVo.timebase + " seconds";
            else
                Mission2_txt.text = "Score " + BalaLevelParserXML.currentLevelVo.score + " in " + BalaLevelParserXML.currentLevelVo.moves + " moves";
        }
        else
        {
            if (BalaLevelParserXML.currentLevelVo.timebase > 0)
                Mission_txt.text = "Reach the target in " + BalaLevelParserXML.currentLevelVo.timebase + " seconds";
            else
                Mission_txt.text = "Reach the target in " + BalaLevelParserXML.currentLevelVo.moves + " moves";

        }
        // Animal rescue overwrites Mission_txt last, so a score line already in Mission2_txt
        // stays.
        if (BalaLevelParserXML.isanimalRescueGame)
        {
            Mission_txt.text = "Scare the FOXY";
        }
    }
    /// <summary>
    /// Copies the level's target list, pads it with zeros to activeCandyNums, shuffles it, then
    /// pads to nine entries. E.g. [20, 15] with four active candies becomes a shuffle of [20, 15,
    /// 0, 0] followed by five zeros, so the goals land on random active candy types.
    /// </summary>
    List<int> pushToAry(List<int> tempary)
    {
        List<int> temp = new List<int>();
        foreach (int xx in tempary)
        {
            temp.Add(xx);
        }
        while (temp.Count < BalaLevelParserXML.currentLevelVo.activeCandyNums)
        {
            temp.Add(0);
        }
        // Fisher-Yates style: each step swaps slot t with a random slot from t to the end;
        // Random.Range excludes Count, so r stays in range.
        for (int t = 0; t < temp.Count; t++)
        {
            int tmp = temp[t];
            int r = Random.Range(t, temp.Count);
            // With merge goals a pick of slot 1 becomes slot 0: at t = 0 that is a swap with
            // itself, and at t = 1 it swaps slots 1 and 0.
            if (BalaLevelParserXML.currentLevelVo.mergeCount >= 1 && r == 1)
            {
                r = 0;
            }

            temp[t] = temp[r];
            temp[r] = tmp;
        }
        // Padding to nine lets indices 0 to 8 be read whatever activeCandyNums is.
        while (temp.Count < 9)
        {
            temp.Add(0);
        }
        return temp;
    }
    void Update()
    {
    }
}
