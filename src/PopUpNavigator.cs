/*
 * Drives the in-game popups: no moves, level complete, level fail, the coin store and a
 * friend-score-beaten popup. Each Show method hides every page through HideAllPages, turns the dim
 * background back on, and records its own method name in a two-slot history (prevPop1, prevPop2)
 * so ShowPrevPopup can reopen the earlier page by name through Invoke. Popups register with
 * BackButton.Instance.Add and subscribe a close handler to BackButton.CloseCurrentPopupEvent, and
 * the handler undoes both; most handlers first check BackButton.CurrentPopup so only the one for
 * the top popup acts. Level completion also stores star ratings and best scores in PlayerPrefs,
 * sends them to Parse, and schedules ads, score submission, achievements and analytics with
 * delayed Invoke calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Parse;

public class PopUpNavigator : MonoBehaviour {

    #region "Variables Declaration"

    /// <summary>
    /// Name of the page method shown most recently; prevPop2 holds the one before it. ShowPrevPopup
    /// invokes these strings, so renaming ShowLeveComplete, ShowLevelFail, showNoMovesPop or
    /// ShowPurchasePage breaks going back.
    /// </summary>
    private static string prevPop1;
    private static string prevPop2;

    /// <summary>
    /// Set in Awake, while mee below is set in Start, so obj is usable earlier than mee.
    /// </summary>
    public static PopUpNavigator obj;

    public GameObject blackbg;
    /// <summary>
    /// Best score per level, indexed by level number minus one; null until ShowLeveComplete loads
    /// it, and parseScoreAgain and delayAnalytics read it afterwards.
    /// </summary>
    private int[] High_Score;
    public GameObject NoMoves;
    public GameObject popup_title;
    public GameObject movesavailable;
    public GameObject popupbg;
    public GameObject endgame;
    public GameObject keepPlaying;
    public GameObject TimerPOp;
    public GameObject movesPOp;
    public GameObject gameType_pop;

    /// <summary>
    /// One line is picked at random for the level fail popup.
    /// </summary>
    private string[] HintTexts = new string[] { "You can swipe Diagonally.", "You can request free lives from your friends.", "Combo will clear more blocks.", "Match 4 veggies to make a powerup.", "Match 5 veggies to make a color barrel." };
    public GameObject Dc_complete, LevelCompleteBg, LEVEL_NO;
    public GameObject[] Stars, ButtonsLC;
    public GameObject star1_anim, star2_anim, star3_anim, nxt_btn, share_btn, like_btn;
    public GameObject LevelFailBg, LF_Close;
    public GameObject[] ButtonsLF;
    public GameObject quitHolder, quitboard, quit_yes, quit_no;
    public GameObject PUR_Close, purchase_store_bg;


    public GameObject buy_0_99, buy_4_99, buy_9_99,
           buy_19_99, buy_49_99, buy_99_99;

    public GameObject buy1_title;

    public Sprite[] powerUpImages;
    public GameObject Conformation_popup;
    public TextMesh powerup_txt;
    public TextMesh powerupDescription_txt;
    public GameObject powerSShower;
    public TextMesh powerActualName;
    public TextMesh Info_txt;
    public GameObject image_display;

    public GameObject buyBtn;
    /// <summary>
    /// Final local scale of each star, indexed by star position, so it covers three stars.
    /// </summary>
    private float[] starScale = new float[] { 2.8f, 2.4f, 2.4f };

    public GameObject NotEnoughPopup;
    public TextMesh NotenoughTxt;
    public string end = "************(NoMoves_popup)", end1 = "************(LC)", end2 = "************(LF)", quittt = "************(QUIT)", end3 = "************(PURCHASES)";

    public Material defaultMetrial;
    public TextMesh Coins_txt, gems_txt;

    public static PopUpNavigator mee;

    public Sprite[] footer_boosters;

    public GameObject FBBeatenPopup;
    public GameObject BuyLifesPage;
    public GameObject loadingFrndsTxt;
    #region animation variables

    /// <summary>
    /// Editor scales of the level complete and level fail buttons, captured in setDefaults so
    /// showButtons can restore them before each pop-in.
    /// </summary>
    private Vector3[] buttonsLCScales;
    private Vector3[] buttonsLFScales;
    public TextMesh LfHintTxt;
    public GameObject score_txttt, bestscore_txttt;

    public Color Texture_color;

    #endregion animation variables

    #endregion variable declarations

    /// <summary>
    /// The history fields are static and outlive a scene, so they are cleared whenever this
    /// component starts.
    /// </summary>
    void Start () {
        mee = this;
        prevPop1 = null;
        prevPop2 = null;
    }

    /// <summary>
    /// Hides every popup before the first frame. The scene needs an object named messageTxt with a
    /// TextMesh, which receives the stored coin count.
    /// </summary>
    void Awake () {
        
        Conformation_popup.SetActive(false);
        NotEnoughPopup.SetActive(false);
        obj = this;
        hideNoMovesPop();
        HideLeveComplete();
        HideLevelFail();
        HidePurchases();
        GameObject.Find("messageTxt").GetComponent<TextMesh>().text = PlayerPrefs.GetInt(StoreManager.KEY_COINS).ToString();
        setDefaults();
    }

    /// <summary>
    /// Records each button's scale before hiding it, since showButtons later needs the original
    /// size.
    /// </summary>
    private void setDefaults () {
        buttonsLCScales = new Vector3[ButtonsLC.Length];
        for (int i = 0; i < ButtonsLC.Length; i++) {
            buttonsLCScales[i] = ButtonsLC[i].transform.localScale;
            ButtonsLC[i].SetActive(false);
        }

        buttonsLFScales = new Vector3[ButtonsLF.Length];
        for (int i = 0; i < ButtonsLF.Length; i++) {
            buttonsLFScales[i] = ButtonsLF[i].transform.localScale;
            ButtonsLF[i].SetActive(false);
        }
        LF_Close.SetActive(false);
    }

    /// <summary>
    /// After waitTime, shows the buttons one by one 0.2 s apart, each growing from 75% to its
    /// recorded scale in 0.1 s; with waitTime 1.2 and four buttons they appear at 1.2, 1.4, 1.6 and
    /// 1.8 s. The scale is reset and any running tween stopped first so ScaleFrom ends at the
    /// recorded size rather than at whatever a previous tween left.
    /// </summary>
    private IEnumerator showButtons (float waitTime, GameObject[] buttons, Vector3[] buttonScales) {
        yield return new WaitForSeconds(waitTime);
        for (int i = 0; i < buttons.Length; i++) {
            buttons[i].SetActive(true);
            buttons[i].transform.localScale = buttonScales[i];
            iTween.Stop(buttons[i]);
            iTween.ScaleFrom(buttons[i], iTween.Hash("x", buttonScales[i].x * 0.75f, "y", buttonScales[i].y * 0.75f, "time", .1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds( 0.2f);
        }
    }

    
    #region "Level Complete page"

    /// <summary>
    /// Hides the score texts behind the popup and makes CloseBeatPopup the back-button handler.
    /// </summary>
    public void ShowBeatenPopup () {
        score_txttt.SetActive(false);
        bestscore_txttt.SetActive(false);
        FBBeatenPopup.SetActive(true);
        LcFBShare.Obj.FBPopupTween();
        BackButton.Instance.Add(FBBeatenPopup);
        BackButton.CloseCurrentPopupEvent += CloseBeatPopup;
    }

    /// <summary>
    /// Leaves the level through the Loading scene, with loading.levelname pointing it at the level
    /// selection scene.
    /// </summary>
    public void CloseBeatPopup () {
        if (SliderControlHorizontal.mee) {
            SliderControlHorizontal.mee.HideMe();
        }
        Application.LoadLevel("Loading");
        loading.levelname = "farm_levelselection";
        BackButton.Instance.Remove();
        BackButton.CloseCurrentPopupEvent -= CloseBeatPopup;
    }

    public void HideBeatenPopup () {
        FBBeatenPopup.SetActive(false);
    }

    /// <summary>
    /// Does nothing when there is no earlier page or it is the page now on top. Otherwise the
    /// reopened method pushes history again once it runs: with prevPop1 "ShowPurchasePage" and
    /// prevPop2 "showNoMovesPop", showNoMovesPop ends with prevPop2 "ShowPurchasePage" and prevPop1
    /// "showNoMovesPop".
    /// </summary>
    public void ShowPrevPopup () {
        print(prevPop1 + ":=prev popup shp:=" + prevPop2);

        if (prevPop2 == null || prevPop2 == prevPop1) {
            return;
        } else {
            HideAllPages();
            blackbg.gameObject.SetActive(true);
            Invoke(prevPop2, 0);
            prevPop2 = null;
        }
    }

    /// <summary>
    /// Star 0, 1 and 2 get their burst effect 1.4, 1.9 and 2.4 s later, each 0.1 s after showStar
    /// shows that star; any other index schedules nothing.
    /// </summary>
    private void starBlast (int i) {
        switch (i) {
            case 0:
                Invoke("strblast1", 1.4f);
                break;
            case 1:
                Invoke("strblast2", 1.9f);
                break;
            case 2:
                Invoke("strblast3", 2.4f);
                break;
        }
    }

    /// <summary>
    /// The burst plays its sound only while game sound effects are on; strblast2 and strblast3 do
    /// the same for the other stars.
    /// </summary>
    private void strblast1 () {
        star1_anim.SetActive(true);
        if(farm_levelSelection.GameFx_sound){
        	GameManager.mee.audioScript.convertingSpecialFx.play();
        }
    }

    private void strblast2 () {
        star2_anim.SetActive(true);
        if (farm_levelSelection.GameFx_sound) {
            GameManager.mee.audioScript.convertingSpecialFx.play();
        }
    }

    private void strblast3 () {
        star3_anim.SetActive(true);
        if (farm_levelSelection.GameFx_sound) {
            GameManager.mee.audioScript.convertingSpecialFx.play();
        }
    }

    /// <summary>
    /// num must be a digit character, otherwise Int32.Parse throws. Earned stars start at scale 10
    /// and spring down to starScale; the rest are hidden. For '2', stars 0 and 1 appear at 1.3 and
    /// 1.8 s and star 2 stays hidden.
    /// </summary>
    private void DisplayStars (char num) {
        int i = (Int32.Parse(num.ToString()));
        for (int s = 0; s < Stars.Length; s++) {
            if (s < i) {
                Stars[s].transform.localScale = new Vector3(10, 10, 1);
                StartCoroutine(showStar(1.3f + s * 0.5f, Stars[s],starScale[s]));
                starBlast(s);
            } else {
                Stars[s].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Hiding the star during the wait keeps its enlarged starting scale out of sight.
    /// </summary>
    private IEnumerator showStar (float waitTime, GameObject star,float starscale) {
        star.SetActive(false);
        yield return new WaitForSeconds(waitTime);
        star.SetActive(true);
        iTween.ScaleTo(star, iTween.Hash("x", starscale, "y", starscale, "time", .3f, "easetype", iTween.EaseType.spring,"islocal",true));
    }

    /// <summary>
    /// Fills lives to the maximum, stores the start time as a current-culture date string and a
    /// 24-hour limit under "Limit"; the overload below takes the number of hours instead.
    /// </summary>
    public static void GiveUnlimitedLives () {
        CountTimer.Instance.AddLives(CountTimer.MaxLives);
        PlayerPrefs.SetString(StoreManager.UNLIMITED_LIVES, DateTime.Now.ToString());
        PlayerPrefs.SetFloat("Limit", 24f);
    }
    public static void GiveUnlimitedLives(float hours) {
        CountTimer.Instance.AddLives(CountTimer.MaxLives);
        PlayerPrefs.SetString(StoreManager.UNLIMITED_LIVES, DateTime.Now.ToString());
        PlayerPrefs.SetFloat("Limit", hours);
    }

    /// <summary>
    /// Grows the saved best-score array when the level count is at least its length, keeping old
    /// scores and padding with zeros: 3 saved scores and 5 levels give [a, b, c, 0, 0]. A shorter
    /// level count leaves it as is. High_Score must already be loaded.
    /// </summary>
    public void SetHighScoresOnUpdate () {
        // When the total levels increased
        if (LController.totallevels >= High_Score.Length) {
            int[] temp_HighScoreArray = new int[LController.totallevels];
            for (int i = 0; i < LController.totallevels; i++) {
                if (i < High_Score.Length) {
                    temp_HighScoreArray[i] = High_Score[i];
                } else {
                    temp_HighScoreArray[i] = 0;
                }
            }
            PlayerPrefsX.SetIntArray(StoreManager.BEST_SCORES, temp_HighScoreArray);
            High_Score = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES);
        }
    } 


    /// <summary>
    /// Star rating comes from GameManager.BarScaleValue: at least 0.85 gives 3, at least 0.5 gives
    /// 2, at least 0.3 gives 1, below that 0. The star string holds one character per level at
    /// index currentLevel - 1, so currentLevel must lie inside it.
    /// </summary>
    public void ShowLeveComplete () {
        Debug.Log("---- ShowLeveComplete ---------");
        # region "update stars on level pass"
        string ss = string.Empty;
        if (GameManager.BarScaleValue >= 0.85f) {
            char[] chars = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
            chars[BalaLevelParserXML.currentLevel - 1] = '3';
            ss = string.Empty;
            for (int s = 0; s < chars.Length; s++) {
                ss = ss + chars[s];
            }
            PlayerPrefs.SetString(StoreManager.levelstarsStr, ss);
        } else if (GameManager.BarScaleValue >= 0.5f) {
            char[] chars = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
            print("StoreManager.levelsUnlockedStr....         same Level : " + PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
            chars[BalaLevelParserXML.currentLevel - 1] = '2';
            ss = string.Empty;
            for (int s = 0; s < chars.Length; s++) {
                ss = ss + chars[s];
            }
            // A lower rating is written only when the stored one is not higher, so replaying a
            // 3-star level with 0.6 keeps its '3'; the branches below apply the same rule for 1
            // and 0.
            if (PlayerPrefs.GetString(StoreManager.levelstarsStr)[BalaLevelParserXML.currentLevel - 1] != '3') {
                PlayerPrefs.SetString(StoreManager.levelstarsStr, ss);
            }
        } else if (GameManager.BarScaleValue >= 0.3f) {
            char[] chars = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
            chars[BalaLevelParserXML.currentLevel - 1] = '1';
            ss = string.Empty;
            for (int s = 0; s < chars.Length; s++) {
                ss = ss + chars[s];
            }
            if (PlayerPrefs.GetString(StoreManager.levelstarsStr)[BalaLevelParserXML.currentLevel - 1] != '3'
                && PlayerPrefs.GetString(StoreManager.levelstarsStr)[BalaLevelParserXML.currentLevel - 1] != '2') {
                PlayerPrefs.SetString(StoreManager.levelstarsStr, ss);
            }
        } else {
            char[] chars = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
            chars[BalaLevelParserXML.currentLevel - 1] = '0';
            ss = string.Empty;
            for (int s = 0; s < chars.Length; s++) {
                ss = ss + chars[s];
            }
            if (PlayerPrefs.GetString(StoreManager.levelstarsStr)[BalaLevelParserXML.currentLevel - 1] != '3'
                && PlayerPrefs.GetString(StoreManager.levelstarsStr)[BalaLevelParserXML.currentLevel - 1] != '2'
                && PlayerPrefs.GetString(StoreManager.levelstarsStr)[BalaLevelParserXML.currentLevel - 1] != '1') {
                PlayerPrefs.SetString(StoreManager.levelstarsStr, ss);
            }
        }

        // Shows the stored rating, which may be higher than this run's, but only for levels within
        // the unlocked count; otherwise no stars.
        char[] levelScore = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
        if (BalaLevelParserXML.currentLevel <= PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)) {
            DisplayStars(levelScore[BalaLevelParserXML.currentLevel - 1]);
        } else {
            DisplayStars('0');
        }
        if (InitializeParseUser.mee && FB.IsLoggedIn) {
            InitializeParseUser.mee.saveUserDataToParse(StoreManager.levelstarsStr, PlayerPrefs.GetString(StoreManager.levelstarsStr));
        }
        #endregion

        string thisLevel = "level" + BalaLevelParserXML.currentLevel;
        // The array is read at the total level count including daily-challenge levels, then padded
        // by SetHighScoresOnUpdate.
        High_Score = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES, 0, LcontrollerNew.totalwithDcLevels);
        SetHighScoresOnUpdate();

        // Only a higher score replaces the best; the array is read back from PlayerPrefs after
        // saving.
        if (High_Score[BalaLevelParserXML.currentLevel - 1] < JMFUtils.gm.score) {
            High_Score[BalaLevelParserXML.currentLevel - 1] = (int)JMFUtils.gm.score;
            PlayerPrefsX.SetIntArray(StoreManager.BEST_SCORES, High_Score);
            High_Score = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES);
        }
        if (InitializeParseUser.mee) {
            InitializeParseUser.mee.saveUserDataToParse(thisLevel, High_Score[BalaLevelParserXML.currentLevel - 1]);
        }

        // Pushes this page onto the two-slot history used by ShowPrevPopup.
        prevPop2 = prevPop1;
        prevPop1 = "ShowLeveComplete";
        HideAllPages();
        blackbg.gameObject.SetActive(true);
        // In challenge mode the challenge panel comes first, and closeDcHolder moves on to the
        // normal level complete page.
        if (LcontrollerNew.isChallengemode) {
            Dc_complete.SetActive(true);
            BackButton.Instance.Add(Dc_complete);
            BackButton.CloseCurrentPopupEvent += closeDcHolder;
        } else {
            ShowLeveCompletefun();
        }



        // When the daily task number is 2, adds one to the reward counter whose key is reward_DC
        // at that index.
        if (PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber) == 2) {
            PlayerPrefs.SetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)], PlayerPrefs.GetInt(StoreManager.reward_DC[PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber)]) + 1);
        }

    }

    public void closeDcHolder () {
        Dc_complete.SetActive(false);
        ShowLeveCompletefun();
        BackButton.Instance.Remove();
        BackButton.CloseCurrentPopupEvent -= closeDcHolder;
    }

    /// <summary>
    /// The page grows from zero to full in 0.3 s, then a 1 s punch starts after 0.3 s and its
    /// oncomplete calls levelcompletePopup, so the back button only reaches this page once the
    /// animation ends. SetToOriginalScale at 1.35 s restores scale one just after that 1.3 s. With
    /// LcAdDelay 2, the ad runs at 1.4 s, score submission at 3.2 s, achievements at 3.5 s and the
    /// Parse resend at 4 s.
    /// </summary>
    public void ShowLeveCompletefun () {
        string thisLevel = "level" + BalaLevelParserXML.currentLevel;
        LevelCompleteBg.transform.localScale = Vector3.zero;
        LevelCompleteBg.gameObject.SetActive(true);
        iTween.Stop(LevelCompleteBg);
        iTween.ScaleTo(LevelCompleteBg, iTween.Hash("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad));
        iTween.PunchScale(LevelCompleteBg, iTween.Hash("x", 5f / 100, "y", 5f / 100, "time", 1, "delay", .3f,
            "oncomplete", "levelcompletePopup", "oncompletetarget", gameObject));
        StartCoroutine(FBMainMenu.Instance.SetToOriginalScale(1.35f, LevelCompleteBg, Vector3.one));
        StartCoroutine(showButtons(1.2f, ButtonsLC, buttonsLCScales));
        Debug.Log("showadd");
        Invoke("ShowLcAd", gameConfigs.LcAdDelay - 0.6f);
        Invoke("submitscore", gameConfigs.LcAdDelay + 1.2f);
        Invoke("UnlocjAchiv", gameConfigs.LcAdDelay + 1.5f);
        Invoke("parseScoreAgain", gameConfigs.LcAdDelay + 2f);
        // Both names must exist in the scene or GetComponent is called on null.
        GameObject bestScore = GameObject.Find("BestScore");
        GameObject levelScore = GameObject.Find("levelScore");
        levelScore.GetComponent<TextMesh>().text = JMFUtils.gm.score.ToString();

        Invoke("FbListShow", 4f);

        // The best score shown is the larger of the Parse user's value for this level and the
        // local best.
        if (FB.IsLoggedIn && ParseUser.CurrentUser != null && ParseUser.CurrentUser.ContainsKey(thisLevel)) {
            if (int.Parse((ParseUser.CurrentUser[thisLevel]).ToString()) > High_Score[BalaLevelParserXML.currentLevel - 1]) {
                bestScore.GetComponent<TextMesh>().text = (ParseUser.CurrentUser[thisLevel]).ToString();
            } else {
                bestScore.GetComponent<TextMesh>().text = High_Score[BalaLevelParserXML.currentLevel - 1] + string.Empty;
            }
        } else {
            Debug.LogWarning("Level best score 3 score....current");
            bestScore.GetComponent<TextMesh>().text = High_Score[BalaLevelParserXML.currentLevel - 1] + string.Empty;
        }
    }

    /// <summary>
    /// iTween oncomplete target of the punch tween; this is where the page becomes the back-button
    /// popup.
    /// </summary>
    private void levelcompletePopup () {
        Debug.Log("Resetting LevelComplete popup scale to one");
        LevelCompleteBg.SetActive(true);
        StartCoroutine(FBMainMenu.Instance.SetToOriginalScale(0.1f, LevelCompleteBg, Vector3.one));
        BackButton.Instance.Add(LevelCompleteBg);
        BackButton.CloseCurrentPopupEvent += HideLCEventHandler;
        gameConfigs.ismoreGamesShowing = false;
    }

    private void parseScoreAgain () {
        if (InitializeParseUser.mee) {
            InitializeParseUser.mee.saveUserDataToParse("level" + BalaLevelParserXML.currentLevel, High_Score[BalaLevelParserXML.currentLevel - 1]);
        }
    }

    /// <summary>
    /// Marks the friends slider as coming from level complete with this run's score, then loads
    /// friends' scores 1.2 s later. The log prints the value before it is replaced.
    /// </summary>
    void FbListShow () {
        if (parseScoreLoaderScript.obj) {
            SliderControlHorizontal.CameFromLevelComplete = true;
            Debug.LogWarning("Setting current level score.." + SliderControlHorizontal.CurrentPlayerLevelScore);
            SliderControlHorizontal.CurrentPlayerLevelScore = (int)JMFUtils.gm.score;
            StartCoroutine(ShowFBFriends(1.2f));
        }
    }

    IEnumerator ShowFBFriends (float waitTime) {
        yield return new WaitForSeconds(waitTime);
        SliderControlHorizontal.ScoreScrollerY = -.7f;
        if (parseScoreLoaderScript.obj) {
            parseScoreLoaderScript.obj.getAllScoresFromParse(BalaLevelParserXML.currentLevel);
        }
    }

    /// <summary>
    /// Runs the level complete page actions for this level, then analytics 2 s later.
    /// </summary>
    void ShowLcAd () {
        if (gameConfigs.mee) {
            Debug.Log("showadd-------------------------");
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, BalaLevelParserXML.currentLevel);
        }

        Invoke("delayAnalytics", 2f);
    }

    /// <summary>
    /// Bumps the "L" plus level counter on the level complete stats object and tracks a "balutm"
    /// event tagged with the level and etype LC.
    /// </summary>
    void delayAnalytics () {
        InitializeParseUser.mee.saveUserDataToParse("level" + BalaLevelParserXML.currentLevel, High_Score[BalaLevelParserXML.currentLevel - 1]);
        if (GameConfigs2015.myLCs != null) {
            GameConfigs2015.myLCs.Increment("L" + BalaLevelParserXML.currentLevel);
            GameConfigs2015.myLCs.SaveAsync();
        }
        IDictionary<string, string> dimensions = new Dictionary<string, string> {
            { "level", BalaLevelParserXML.currentLevel.ToString()},
            { "etype", "LC"}
                                           };
        ParseAnalytics.TrackEventAsync("balutm", dimensions);
    }

    /// <summary>
    /// Submits the stored coin count, not the level score.
    /// </summary>
    void submitscore () {
        if (GSConfig.mee) {
            GSConfig.mee.SubmitScore(PlayerPrefs.GetInt(StoreManager.KEY_COINS));
        }
    }

    void UnlocjAchiv () {
        GSConfig.checkAchievments();
    }

    public void HideLeveComplete () {
        blackbg.gameObject.SetActive(false);
        LevelCompleteBg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Acts only while the level complete page is on top. Without a beaten friend score it returns
    /// to level selection through Loading; otherwise it opens the beaten popup, which subscribes
    /// its own handler.
    /// </summary>
    public void HideLCEventHandler () {
        if (BackButton.CurrentPopup != LevelCompleteBg) {
            return;
        }
        LController.isnextClicked = true;
        if (SliderControlHorizontal.mee) {
            SliderControlHorizontal.mee.HideMe();
        }
        if (FadeImage.Instance) {
            FadeImage.Instance.SetFade(true);
        }
        if (!LcAnim.IsFBscoreBeated) {
            Application.LoadLevel("Loading");
            LController.isnextClicked = true;
            loading.levelname = "farm_levelselection";
        } else {
            if (SliderControlHorizontal.mee) {
                SliderControlHorizontal.mee.HideMe();
            }
            obj.ShowBeatenPopup();
        }
        BackButton.Instance.Remove();
        BackButton.CloseCurrentPopupEvent -= HideLCEventHandler;
    }

    /// <summary>
    /// Acts only while the level fail page is on top, and always returns to level selection.
    /// </summary>
    public void HideLFEventHandler () {
        if (BackButton.CurrentPopup != LevelFailBg) {
            return;
        }
        if (SliderControlHorizontal.mee) {
            SliderControlHorizontal.mee.HideMe();
        }
        Application.LoadLevel("Loading");
        loading.levelname = "farm_levelselection";
        BackButton.Instance.Remove();
        BackButton.CloseCurrentPopupEvent -= HideLFEventHandler;
    }

    #endregion
    #region "Level Fail"
    /// <summary>
    /// iTween oncomplete target for the level fail punch; registers the page with the back button
    /// only after the animation.
    /// </summary>
    private void levelfailPopup () {
        Debug.Log("Resetting level fail to Scale one");
        LevelFailBg.SetActive(true);
        StartCoroutine(FBMainMenu.Instance.SetToOriginalScale(0, LevelFailBg, Vector3.one));
        BackButton.Instance.Add(LevelFailBg);
        BackButton.CloseCurrentPopupEvent += HideLFEventHandler;
        gameConfigs.ismoreGamesShowing = false;
    }
    /// <summary>
    /// Every call uses up one life. The page animates like level complete; the close button bounces
    /// in from 2 units below, the buttons start at 0.5 s, the ad follows after LfAdDelay and
    /// friends' scores load after 0.3 s.
    /// </summary>
    public void ShowLevelFail () {
        gameConfigs.inFailPage = true;
        CountTimer.Instance.DecreaseLive();
        prevPop2 = prevPop1;
        prevPop1 = "ShowLevelFail";
        HideAllPages();
        Debug.Log("game pause : aa : " + GameManager.gamePaused);
        blackbg.gameObject.SetActive(true);

        LevelFailBg.transform.localScale = Vector3.zero;
        LevelFailBg.gameObject.SetActive(true);
        iTween.ScaleTo(LevelFailBg, iTween.Hash("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad));
        iTween.PunchScale(LevelFailBg, iTween.Hash("x", 5f / 100, "y", 5f / 100, "time", 1, "delay", .3f,
            "oncomplete", "levelfailPopup", "oncompletetarget", gameObject));

        StartCoroutine(FBMainMenu.Instance.SetToOriginalScale(1.35f, LevelFailBg, Vector3.one));


        // Random.Range with integers excludes its upper bound, so any of the five hints can be
        // picked.
        LfHintTxt.text = string.Empty + HintTexts[UnityEngine.Random.Range(0, HintTexts.Length)];
        LF_Close.SetActive(true);
        iTween.MoveFrom(LF_Close, iTween.Hash("y", LF_Close.transform.localPosition.y - 2f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
        StartCoroutine(showButtons(0.5f, ButtonsLF, buttonsLFScales));
        Invoke("ShowLFAd", gameConfigs.LfAdDelay);
        StartCoroutine(ShowFBFriends(0.3f));
    }

    /// <summary>
    /// Plays the level complete sound from WinningConditions while game music is on, then runs the
    /// level fail page actions and analytics 2 s later.
    /// </summary>
    void ShowLFAd () {
        if (farm_levelSelection.GameFx_music) {
        	WinningConditions.obj.lvlCompleteSound.Play();
        }
        if (gameConfigs.mee) {
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, BalaLevelParserXML.currentLevel);
        }

        Invoke("delayAnalyticsLF", 2f);
    }

    void delayAnalyticsLF () {
        if (GameConfigs2015.myLFs != null) {
            GameConfigs2015.myLFs.Increment("L" + BalaLevelParserXML.currentLevel);
            GameConfigs2015.myLFs.SaveAsync();
        }
        IDictionary<string, string> dimensions = new Dictionary<string, string> {
            { "level", BalaLevelParserXML.currentLevel.ToString()},
            { "etype", "LF"}
                                               };
        ParseAnalytics.TrackEventAsync("balutm", dimensions);
    }

    public void HideLevelFail () {
        LevelFailBg.gameObject.SetActive(false);
        blackbg.gameObject.SetActive(false);
    }
    #endregion
    #region "Booster data here"

    /// <summary>
    /// Moves the current page into prevPop2 and clears prevPop1, so ShowPrevPopup can reopen that
    /// page once the booster closes.
    /// </summary>
    public void BoosterOpen () {
        prevPop2 = prevPop1;
        prevPop1 = null;
    }

    #endregion
    #region "NoMoves pop"
    /// <summary>
    /// In timer games the timer panel replaces the moves panel. The scene needs an object named
    /// coins_txt for the coin count.
    /// </summary>
    public void showNoMovesPop () {
        HideAllPages();
        Extrapack_btns.mee.CloseBoosterPopup();
        prevPop2 = prevPop1;
        prevPop1 = "showNoMovesPop";
        NoMoves.gameObject.SetActive(true);
        blackbg.gameObject.SetActive(true);
        if (WinningConditions.obj.isTimerGame) {
            TimerPOp.SetActive(true);
            movesPOp.SetActive(false);
        }

        GameObject.Find("coins_txt").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetInt(StoreManager.KEY_COINS);

        BackButton.Instance.Add(NoMoves);
        BackButton.CloseCurrentPopupEvent += OkClicked;
    }

    public void hideNoMovesPop () {
        NoMoves.gameObject.SetActive(false);
        blackbg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs when the no-moves popup is on top or when DallelixCharbombEscaped is set, and ends the
    /// game. Only without that flag does it unregister from the back button.
    /// </summary>
    public void OkClicked () {
        print("END GAME POPUP");
        if (BackButton.CurrentPopup != NoMoves && !WinningConditions.obj.DallelixCharbombEscaped) {
            return;
        }
        hideNoMovesPop();
        WinningConditions.obj.GAMEOVER();
        if (!WinningConditions.obj.DallelixCharbombEscaped) {
            BackButton.Instance.Remove();
            BackButton.CloseCurrentPopupEvent -= OkClicked;
        }
    }

    /// <summary>
    /// Continues the game and unsubscribes OkClicked, the handler showNoMovesPop registered.
    /// </summary>
    public void KeepPlayingClicked () {
        if (BackButton.CurrentPopup != NoMoves) {
            return;
        }
        hideNoMovesPop();
        WinningConditions.obj.GAMECONTINUE();
        print("KEEP PLAAYY");
        BackButton.Instance.Remove();
        BackButton.CloseCurrentPopupEvent -= OkClicked;
    }
    #endregion
    #region "Purchase Page"

    /// <summary>
    /// The store is the parent object of buy_0_99; BuyCoinstrips on its BuyCoins component is
    /// called each time it opens.
    /// </summary>
    public void ShowPurchasePage () {
        GameManager.gamePaused = true;
        prevPop2 = prevPop1;
        prevPop1 = "ShowPurchasePage";
        HideAllPages();
        blackbg.gameObject.SetActive(true);

        buy_0_99.transform.parent.gameObject.SetActive(true);
        buy_0_99.transform.parent.gameObject.GetComponent<BuyCoins>().BuyCoinstrips();
        BackButton.Instance.Add(buy_0_99.transform.parent.gameObject);
        BackButton.CloseCurrentPopupEvent += CloseStore;
    }

    /// <summary>
    /// Clears the selected power to "None", hides the store and reopens the page that led here.
    /// </summary>
    public void CloseStore () {
        if (BackButton.CurrentPopup != buy_0_99.transform.parent.gameObject) {
            return;
        }
        Extrapack_btns.selectedPowerIs = "None";
        obj.HidePurchases();
        obj.ShowPrevPopup();
        BackButton.Instance.Remove();
        BackButton.CloseCurrentPopupEvent -= CloseStore;
    }

    /// <summary>
    /// Closing the store also clears the pause flag and the dim background.
    /// </summary>
    public void HidePurchases () {
        buy_0_99.transform.parent.gameObject.SetActive(false);
        GameManager.gamePaused = false;
        blackbg.gameObject.SetActive(false);
    }
    #endregion
    #region "Booster"

    public void ShowBoosterPopUp () {
        print("show booster popup");
    }
    #endregion

    /// <summary>
    /// Hides the four pages, clears the pause flag and the dim; callers turn the dim back on
    /// afterwards. The beaten and challenge panels are not touched.
    /// </summary>
    private void HideAllPages () {
        hideNoMovesPop();
        HideLeveComplete();
        HideLevelFail();
        HidePurchases();
        GameManager.gamePaused = false;
        blackbg.gameObject.SetActive(false);
    }

}
