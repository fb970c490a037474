/*
 * Runs the level-complete screen as a timed chain of tweens and Invoke calls. StartFun saves a new
 * best score, hides the score texts and stars, and slides the well-done character in. Its iTween
 * completion calls AfterWelldone, which schedules Anim. Anim snaps the panels to hidden and tweens
 * them in, and the close button's finished scale calls ShowScore. ShowScore fills the scores,
 * starts the star chain (ShowStars2, then ShowStars3), and posts the best score to Parse.
 * checkUnlock may schedule a booster-unlock panel five seconds later. The shared fields cc and
 * Effect_posi are overwritten by each star step.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;

public class LcAnim : MonoBehaviour
{  
	public GameObject Board1;
	public GameObject Board2;
	public GameObject NextBtn;
	public GameObject ShareBtn;
	public GameObject FBButton;
	public GameObject CloseBtn;
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	public GameObject Score;
	public GameObject BestScore;
	public Animator Charactor;
	public GameObject Booster_Popup;
	public TextMesh Booster_text;
	public GameObject Invitefrnd;
	/// <summary>
	/// Shared colour for the three stars. StartFun sets its alpha to 0 so the stars are invisible,
	/// and each star step sets it to opaque white before applying it.
	/// </summary>
	private Color cc;
	public GameObject Effect;
	/// <summary>
	/// Local target positions for the entrance tweens. Anim reads only the y of the two boards and
	/// the close button and the x of the next and share buttons.
	/// </summary>
	private Vector3 Board1_pos=new Vector3(0,2.65f,1);
	private Vector3 Board2_pos=new Vector3(0,-2.77f,0.95f);
	private Vector3 NextBtn_pos=new Vector3(-1.428746f,-0.079f,0.99f);
	private Vector3 ShareBtn_pos=new Vector3(1.249379f,-0.079f,0.99f);
	private Vector3 CloseBtn_pos=new Vector3(2.940772f,5.199342f,.8783302f);
	private Vector3 Star1_pos=new Vector3(-0.866f,3.333118f,.9806347f);
	private Vector3 Star2_pos=new Vector3(.9806347f,3.413234f,.9707868f);
	private Vector3 Star3_pos=new Vector3(.9707868f,3.316922f,.9613466f);
	private Vector3 Char_pos =new Vector3(0.1041272f,4.640158f,4.640158f);
	private Vector3 Score_pos=new Vector3(0.07111039f,2.117219f,2.117219f);
	private Vector3 BestScore_pos=new Vector3(0.3461368f,1.216407f,.968622f);
	/// <summary>
	/// Final local scales that the star tweens grow each star to.
	/// </summary>
	private Vector3 Star1_Scale= new Vector3(.855f,.855f ,.855f);
	private Vector3 Star2_Scale= new Vector3(1,1,1);
	private Vector3 Star3_Scale= new Vector3(.855f,.855f,.855f);
	public GameObject StarEff_1_posi,StarEff_2_posi,StarEff_3_posi;
	/// <summary>
	/// Best score per level, indexed by level number minus one and stored under
	/// StoreManager.BEST_SCORES.
	/// </summary>
	private int[] High_Score;
	public Animator Welldone_Char;
	public TextMesh Level_no;
	public GameObject boosterunlock;
	
	/// <summary>
	/// PlayerPrefs keys for BoosterUnlockPopup. A non-empty string stored under a key means that
	/// booster's popup has already been shown.
	/// </summary>
	public  static string booster1_unlock="booster1unlock";
	public  static string booster2_unlock="booster2unlock";
	public  static string booster3_unlock="booster3unlock";
	public GameObject lolipop_pwr,magic_pwr,chacoplus_pwr,grid_pwr,swap_pwr;
	public GameObject blackbg;
	public TextMesh boostername;
	public TextMesh boosternametxt;
	public TextMesh boosternametxt2;
	public GameObject Wt,tw,Fm;
	
	/// <summary>
	/// Instance registered in Awake so other scripts can reach this screen statically.
	/// </summary>
	public static LcAnim Obj;
	public GameObject FBpopup;
	/// <summary>
	/// Cleared on Start and by LcFBShare.FBpopupClose.
	/// </summary>
	public static bool IsFBscoreBeated=false;
	/// <summary>
	/// Spawn marker read by StarEffect. Each star step sets it 0.3 s before the effect fires, so
	/// StarEffect uses whatever value is current when it runs.
	/// </summary>
	private GameObject Effect_posi;
		
		
	/// <summary>
	/// Registers Obj before any Start runs, turns the shared fade image off if one exists, and
	/// frees assets and memory left from the finished level.
	/// </summary>
	void Awake()
	{
		Obj=this;
		if(FadeImage.Instance)
		{
            FadeImage.Instance.SetFade(false);
		}
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
	}
	// Use this for initialization
	void Start ()
	{
		IsFBscoreBeated=false;
		StartFun();
	}
	public void ShowFBpopup()
	{
		FBpopup.SetActive(true);
	}
	/// <summary>
	/// The order matters here. SetHighScoresOnUpdate must pad the array before it is indexed by
	/// currentLevel - 1, or a level beyond the stored length would go out of range.
	/// </summary>
	public void StartFun ()
	{
		ShuffleAnimation.Instance.Reset ();
		boosterunlock.SetActive (false);
	 	Welldone_Char.enabled= false;
		// The animator stays off while the character slides in over 1 s. The tween's completion
		// callback, AfterWelldone, starts the rest of the sequence.
		iTween.MoveTo(Welldone_Char.gameObject,iTween.Hash("x",-0.9,"y",1,"z",-5,"time",1,"delay",0,"islocal",true,"easetype","easeInOutBack","onComplete","AfterWelldone","onCompleteTarget",this.gameObject));
		High_Score = PlayerPrefsX.GetIntArray (StoreManager.BEST_SCORES, 0, LController.totallevels);
        SetHighScoresOnUpdate();
		Debug.Log ("Currentlevel " + MironoLevelParserXML.currentLevel + " Highscore length " + High_Score.Length);
		// Level 1 uses slot 0. For example, if the slot holds 1200 and the score is 1500, the slot
		// becomes 1500, is saved, and the array is reloaded from PlayerPrefs.
		if (High_Score [(MironoLevelParserXML.currentLevel) - 1] < JMFUtils.gm.score) {
						High_Score [(MironoLevelParserXML.currentLevel) - 1] = (int)JMFUtils.gm.score;
						PlayerPrefsX.SetIntArray (StoreManager.BEST_SCORES, High_Score);
						High_Score = PlayerPrefsX.GetIntArray (StoreManager.BEST_SCORES);
				}
		Booster_Popup.SetActive(false);
		// cc starts as the default all-zero colour, so the stars keep their scale but are fully
		// transparent until each star step shows them.
		cc.a=0;
		Charactor.GetComponent<Animator>().enabled= false;
		Score.SetActive(false);
		BestScore.SetActive(false);
		Star1.transform.GetComponent<Renderer>().material.color = cc;
		Star2.transform.GetComponent<Renderer>().material.color = cc;
		Star3.transform.GetComponent<Renderer>().material.color = cc;
		RPlayer.obj.PlayClip(0,1000);
		RPlayer.obj.PlaySource3Clip(0,1000);
		RPlayer.obj.PlaySource4Clip(0,1000);
		// Background music starts 3 s later, after the clips played above.
		Invoke("playbgsndfun",3f);
		Level_no.text="Level "+TargetBoard.obj.LevelNo;
	
	}
	/// <summary>
	/// When the unlocked-level count is exactly 4, 11 or 12 and that booster's key is still empty,
	/// this stores the key so the popup shows only once. It then slides the popup to x 0, pauses
	/// slider scrolling, and slides the popup back out to x 10 after a 5 s delay.
	/// </summary>
	void BoosterUnlockPopup()
	{
		if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)==4 && string.IsNullOrEmpty(PlayerPrefs.GetString( booster1_unlock, string.Empty ) ))
		{
			PlayerPrefs.SetString(booster1_unlock, "boosterunlocked");
			Booster_Popup.SetActive(true);
			Booster_text.text="You have unlocked\nColor Cake";
			iTween.MoveTo(Booster_Popup,iTween.Hash("x",0,"time",1,"islocal",true));
			StartCoroutine(HandleFBScroller());
			iTween.MoveTo(Booster_Popup,iTween.Hash("x",10,"time",1,"delay",5,"islocal",true));
			ShowTransparentBG();
		}
		
		if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)==11 && string.IsNullOrEmpty(PlayerPrefs.GetString( booster2_unlock, string.Empty ) ))
		{
			PlayerPrefs.SetString(booster2_unlock, "boosterunlocked");
			Booster_Popup.SetActive(true);
			Booster_text.text="You have unlocked\nHorizaltal Power";
			iTween.MoveTo(Booster_Popup,iTween.Hash("x",0,"time",1,"islocal",true));
			StartCoroutine(HandleFBScroller());
			iTween.MoveTo(Booster_Popup,iTween.Hash("x",10,"time",1,"delay",5,"islocal",true));
			ShowTransparentBG();
		}
		if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)==12 && string.IsNullOrEmpty(PlayerPrefs.GetString( booster3_unlock, string.Empty ) ))
		{
			PlayerPrefs.SetString(booster3_unlock, "boosterunlocked");
			Booster_Popup.SetActive(true);
			Booster_text.text="You have unlocked\nVerticle Power";
			iTween.MoveTo(Booster_Popup,iTween.Hash("x",0,"time",1,"islocal",true));
			StartCoroutine(HandleFBScroller());
			iTween.MoveTo(Booster_Popup,iTween.Hash("x",10,"time",1,"delay",5,"islocal",true));
			ShowTransparentBG();
		}
	}
	public void ShowTransparentBG()
	{
	}
	
	/// <summary>
	/// Turns off slider camera scrolling for 5.5 s, which covers a popup that stays up for 5 s. The
	/// null checks let it run in scenes without a slider.
	/// </summary>
	public System.Collections.IEnumerator HandleFBScroller ()
	{
		if (SliderControlHorizontal.mee) {
			SliderControlHorizontal.mee.IsScrollCameraActive = false;
		}
		yield return new WaitForSeconds (5.5f);

		if (SliderControlHorizontal.mee) {
			SliderControlHorizontal.mee.IsScrollCameraActive = true;
		}
}
    /// <summary>
    /// Grows the saved array to LController.totallevels, copying the old scores and filling new
    /// slots with 0. For example, 80 stored scores and 100 levels give 100 slots, the last 20 zero.
    /// Equal lengths are rewritten unchanged, and a longer stored array is left as it is. The array
    /// is reloaded so High_Score matches what was saved.
    /// </summary>
    public void SetHighScoresOnUpdate(){
        if (LController.totallevels >= High_Score.Length) {
            int[] newHighScore = new int[LController.totallevels];
            for (int i = 0; i < LController.totallevels; i++) {
                if (i < High_Score.Length) {
                    newHighScore[i] = High_Score[i];
                } else {
                    newHighScore[i] = 0;
                }
            }
            PlayerPrefsX.SetIntArray (StoreManager.BEST_SCORES, newHighScore);
            High_Score = PlayerPrefsX.GetIntArray (StoreManager.BEST_SCORES);
        }
    }
	void playbgsndfun()
	{
		RPlayer.obj.PlayBgM(true);
	}
	/// <summary>
	/// Re-enables the character's animator and drops it to y -40 after a 1 s delay. Anim runs 1.3 s
	/// from now, while that exit tween is still playing.
	/// </summary>
	void AfterWelldone()
	{
		Welldone_Char.enabled= true;
		iTween.MoveTo(Welldone_Char.gameObject,iTween.Hash("x",-0.9,"y",-40,"z",-5,"time",1,"delay",1,"islocal",true,"easetype","easeInOutBack"));
		Invoke("Anim",1.3f);
	}
	
	/// <summary>
	/// The first block uses time 0 so every element starts invisible and zero-width or zero-sized.
	/// The tweens below then bring them in with staggered delays.
	/// </summary>
	void Anim()
	{

		iTween.FadeTo(NextBtn,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(ShareBtn,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(Charactor.gameObject,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(CloseBtn.gameObject,iTween.Hash("alpha",0,"time",0));
	    iTween.FadeTo(Score,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(BestScore,iTween.Hash("alpha",0,"time",0));
	    
	
		iTween.ScaleTo(NextBtn,iTween.Hash("x",0,"y",1,"time",0));
		iTween.ScaleTo(ShareBtn,iTween.Hash("x",0,"y",1,"time",0));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",0,"y",1,"time",0));
		iTween.ScaleTo(Score,iTween.Hash("x",0,"y",0,"time",0));
		iTween.ScaleTo(BestScore,iTween.Hash("x",0,"y",0,"time",0));
		iTween.ScaleTo(Charactor.gameObject,iTween.Hash("x",0,"y",0,"time",0));
		// These x values are the same as Score_pos.x and BestScore_pos.x.
		iTween.MoveTo(Score,iTween.Hash("x",0.07111039,"time",0,"islocal",true));
		iTween.MoveTo(BestScore,iTween.Hash("x",0.3461368,"time",0,"islocal",true));


		iTween.MoveTo(Board1,iTween.Hash("y",Board1_pos.y,"time",.5,"delay",.2,"easetype","easeInOutBack","islocal",true));
		iTween.MoveTo(Board2,iTween.Hash("y",Board2_pos.y,"time",.5,"delay",.01,"easetype","easeInOutBack","islocal",true));
		iTween.MoveTo(NextBtn,iTween.Hash("x",NextBtn_pos.x,"time",0,"delay",.2,"islocal",true));
		iTween.MoveTo(ShareBtn,iTween.Hash("x",ShareBtn_pos.x,"time",0,"delay",.2,"islocal",true));
		iTween.MoveTo(FBButton,iTween.Hash("x",0f,"time",.5f,"delay",1,"islocal",true));
		iTween.FadeTo(NextBtn,iTween.Hash("alpha",1,"time",.5,"delay",.9));
		iTween.FadeTo(ShareBtn,iTween.Hash("alpha",1,"time",.5,"delay",1));
		iTween.FadeTo(CloseBtn,iTween.Hash("alpha",1,"time",.5,"delay",1.2));
		iTween.FadeTo(Charactor.gameObject,iTween.Hash("alpha",1,"time",0,"delay",0));	
		

		iTween.ScaleTo(Charactor.gameObject,iTween.Hash("x",1.23,"y",1.23,"z",1.23,"time",0,"delay",0,"easetype","easeOutElastic"));

		
		iTween.ScaleTo(NextBtn,iTween.Hash("x",1,"y",1,"time",.5,"delay",1,"easetype","easeOutElastic"));
		iTween.ScaleTo(ShareBtn,iTween.Hash("x",1,"y",1,"time",.5,"delay",1.2,"easetype","easeOutElastic"));
		// The close button finishes scaling at about 1.9 s (1.4 s delay plus 0.5 s). Its
		// completion calls ShowScore, so the texts and stars appear only after the panel is in
		// place.
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",1,"y",1,"time",.5,"delay",1.4,"easetype","easeOutElastic","onComplete","ShowScore","onCompleteTarget",this.gameObject));
		iTween.MoveTo(CloseBtn,iTween.Hash("y",CloseBtn_pos.y,"time",.8,"delay",.4,"easetype","easeInOutBack","islocal",true));
		iTween.FadeTo(Score,iTween.Hash("alpha",1,"time",.5,"delay",1.6));
		iTween.FadeTo(BestScore,iTween.Hash("alpha",1,"time",.5,"delay",1.7));
		iTween.ScaleTo(Score,iTween.Hash("x",0.08107963,"y",0.08107963,"time",.5,"delay",1.7,"easetype","easeOutElastic"));
		iTween.ScaleTo(BestScore,iTween.Hash("x",0.08107963,"y",0.08107963,"time",.5,"delay",1.8,"easetype","easeOutElastic"));
		
		checkUnlock();
		// At 1.3 s the character's exit tween has ended (it started 1 s after AfterWelldone and
		// lasted 1 s), so the character can be hidden.
		Invoke("DisableChar",1.3f);
	
	}

	void DisableChar()
	{
		Welldone_Char.enabled =false;
		Welldone_Char.gameObject.SetActive(false);
	}
	/// <summary>
	/// Fades the dark backdrop out and slides the unlock panel up to y 40, off screen.
	/// </summary>
	void hideUnlockPower()
	{
		iTween.FadeTo(blackbg,iTween.Hash("alpha",0,"time",.3));
		iTween.MoveTo(boosterunlock,iTween.Hash("y",40,"time",.8,"delay",.1,"easetype",iTween.EaseType.easeInOutBack,"islocal",true));
	}
	/// <summary>
	/// Hides all five booster icons so that only the matching one can appear. The case labels are
	/// compile-time constants from StoreManager. Each flag is set to 1 before the panel is
	/// scheduled, so every booster is announced only once. The panel appears 5 s later.
	/// </summary>
	void checkUnlock()
	{
		lolipop_pwr.SetActive(false);
		magic_pwr.SetActive(false);
		chacoplus_pwr.SetActive(false);
		swap_pwr.SetActive(false);
		grid_pwr.SetActive(false);
		switch(TargetBoard.obj.LevelNo)
		{
		case StoreManager.LOLIPOP_UNLOCK_LVL:
			if(PlayerPrefs.GetInt(StoreManager.LOLIPOP_UNLOCK_LVL_STR,0)==0)
			{
				PlayerPrefs.SetInt(StoreManager.LOLIPOP_UNLOCK_LVL_STR,1);
				boostername.text="Pastry Popper";
				boosternametxt.text="Pops one pastry ...";
				boosternametxt2.text="... from the board";
				Invoke("showUnlockPower",5);
				lolipop_pwr.SetActive(true);
			}	
			break;
		case StoreManager.MAGIC_UNLOCK_LVL:
			if(PlayerPrefs.GetInt(StoreManager.MAGIC_UNLOCK_LVL_STR,0)==0)
			{
				PlayerPrefs.SetInt(StoreManager.MAGIC_UNLOCK_LVL_STR,1);			
				boostername.text="Color Cake";
				boosternametxt.text="Removes all pastries of";
				boosternametxt2.text="one color from the board";
				Invoke("showUnlockPower",5);
				magic_pwr.SetActive(true);
			}	
			break;
		case StoreManager.CHACOPLUS_UNLOCK_LVL:
			if(PlayerPrefs.GetInt(StoreManager.CHACOPLUS_UNLOCK_LVL_STR,0)==0)
			{
				PlayerPrefs.SetInt(StoreManager.CHACOPLUS_UNLOCK_LVL_STR,1);				
				boostername.text="Criss Cross Cutters";
				boosternametxt.text="Clears one row and";
				boosternametxt2.text="one column full of pastries";
				Invoke("showUnlockPower",5);
				chacoplus_pwr.SetActive(true);
			}	
			break;
		case StoreManager.SWAP_UNLOCK_LVL:
			if(PlayerPrefs.GetInt(StoreManager.SWAP_UNLOCK_LVL_STR,0)==0)
			{
				PlayerPrefs.SetInt(StoreManager.SWAP_UNLOCK_LVL_STR,1);
				boostername.text="Oven Mittens";
				boosternametxt.text="Helps to make...";
				boosternametxt2.text="... one free swap";
				Invoke("showUnlockPower",5);
				swap_pwr.SetActive(true);
			}	
			break;
		case StoreManager.GRID_UNLOCK_LVL:
			if(PlayerPrefs.GetInt(StoreManager.GRID_UNLOCK_LVL_STR,0)==0)
			{
				PlayerPrefs.SetInt(StoreManager.GRID_UNLOCK_LVL_STR,1);				
				boostername.text="Flavour Bomb ";
				boosternametxt.text="Explodes to clear !";
				boosternametxt2.text="... nearby pastries";
				Invoke("showUnlockPower",5);
				grid_pwr.SetActive(true);
			}	
			break;
		}
	}
	/// <summary>
	/// Snaps the backdrop to transparent and fades it in, then slides the panel to y 0. Slider
	/// scrolling is paused while the panel shows, and hideUnlockPower is scheduled 5 s later.
	/// </summary>
	void showUnlockPower()
	{
		boosterunlock.SetActive(true);
		iTween.FadeTo(blackbg,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(blackbg,iTween.Hash("alpha",1,"time",.6,"delay",.5));
		iTween.MoveTo(boosterunlock,iTween.Hash("y",0,"time",.8,"delay",.1,"easetype",iTween.EaseType.easeInOutBack,"islocal",true));
		StartCoroutine(HandleFBScroller());
		Invoke("hideUnlockPower",5);
	}
	
	/// <summary>
	/// Called when Star1's scale tween completes, and it then chains ShowStars3 the same way. With
	/// StarCount 2, stars 1 and 2 appear and ShowStars3 does nothing. With StarCount 0, ShowScore
	/// never starts the chain.
	/// </summary>
	void ShowStars2()
	{
		if(bar.StarCount>1)
		{
		RPlayer.obj.PlayClip(2,1000);
		iTween.ScaleTo(Star2,iTween.Hash("x",Star2_Scale.x,"y",Star2_Scale.y,"z",Star2_Scale.z,"time",.3,"delay",0,"easetype","easeOutSine","islocal",true,"onComplete","ShowStars3","onCompleteTarget",this.gameObject));
		cc.a=1;cc.b=1;cc.r=1;cc.g=1;
		Star2.transform.GetComponent<Renderer>().material.color = cc;
		Effect_posi=StarEff_2_posi;
		Invoke("StarEffect",.3f);
		}
	}
	void ShowStars3()
	{
		if(bar.StarCount==3)
		{
		RPlayer.obj.PlayClip(3,1000);
		iTween.ScaleTo(Star3,iTween.Hash("x",Star3_Scale.x,"y",Star3_Scale.y,"z",Star3_Scale.z,"time",.3,"delay",0,"easetype","easeOutSine","islocal",true));
		cc.a=1;cc.b=1;cc.r=1;cc.g=1;
		Star3.transform.GetComponent<Renderer>().material.color = cc;
		Effect_posi=StarEff_3_posi;
		Invoke("StarEffect",.3f);
		}
	}
	/// <summary>
	/// Slides the share row into view, writes both scores, and re-enables the character animator.
	/// It then starts the star chain from Star1.
	/// </summary>
	void ShowScore()
	{
		
		iTween.MoveTo(Fm,iTween.Hash("y",-15.15f,"time",.5,"delay",0));
		iTween.MoveTo(tw,iTween.Hash("y",-15.15f,"time",.5,"delay",.2));
		iTween.MoveTo(Wt,iTween.Hash("y",-15.15f,"time",.5,"delay",.3));
		iTween.MoveTo(Invitefrnd,iTween.Hash("y",-16.6f,"time",.5,"delay",.3));
	
		Score.SetActive(true);
		BestScore.SetActive(true);
		// Concatenating with empty strings converts the numbers to text.
		Score.GetComponent<TextMesh>().text=""+JMFUtils.gm.score+"";
	    BestScore.GetComponent<TextMesh>().text=""+High_Score[(MironoLevelParserXML.currentLevel)-1]+"";
		Charactor.GetComponent<Animator>().enabled= true;
		if(bar.StarCount>0)
		{
			RPlayer.obj.PlayClip(1,1000);
		iTween.ScaleTo(Star1,iTween.Hash("x",Star1_Scale.x,"y",Star1_Scale.y,"z",Star1_Scale.z,"time",.3,"delay",0,"easetype","easeOutSine","islocal",true,"onComplete","ShowStars2","onCompleteTarget",this.gameObject));
		cc.a=1;cc.b=1;cc.r=1;cc.g=1;
		Star1.transform.GetComponent<Renderer>().material.color = cc;
		Effect_posi=StarEff_1_posi;
		Invoke("StarEffect",.3f);
		}
		
		// The best score, not the score of this run, is saved under the key "level" plus the level
		// number.
		if(InitializeParseUser.mee) {
			InitializeParseUser.mee.saveUserDataToParse ("level"+MironoLevelParserXML.currentLevel, High_Score [(MironoLevelParserXML.currentLevel) - 1]);
		}
		if(parseScoreLoaderScript.obj) {
			// These statics are set before the score request so the slider knows it was reached
			// from level complete and what the player's score is.
			SliderControlHorizontal.ScoreScrollerY=0.2f;
			SliderControlHorizontal.CameFromLevelComplete=true;
			Debug.LogError("Lc anim run here");
			 SliderControlHorizontal.CurrentPlayerLevelScore=High_Score [(MironoLevelParserXML.currentLevel) - 1];
			parseScoreLoaderScript.obj.getAllScoresFromParse(MironoLevelParserXML.currentLevel);
		}
		
	}
	/// <summary>
	/// Spawns the effect prefab at the current marker's position and rotation.
	/// </summary>
	void StarEffect()
	{
		Instantiate(Effect,Effect_posi.transform.position,Effect_posi.transform.rotation);
		
	}
}
