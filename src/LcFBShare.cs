/*
 * Shows a popup comparing the player's level score with a friend's beaten score, taking the
 * friend's data from SliderControlHorizontal statics. It then asks a web service to push a notice
 * to that friend. FBPopupTween fills the popup and slides it in. FBpopupClose clears
 * LcAnim.IsFBscoreBeated, slides the popup out, and loads level selection.
 */
using UnityEngine;
using System.Collections;
using Parse;
using System;


public class LcFBShare : MonoBehaviour
{	
		public GameObject MyProfilepic;
		public GameObject FrndProfilepic;
		public static LcFBShare Obj;
		public TextMesh MyscoreTxt;
		public TextMesh FrndScoreText;
		public TextMesh myName;
		public TextMesh beatedName;
		public GameObject FbPopup;
		public GameObject FbBt;
		public GameObject CloseBtn;
	

	void Awake()
	{
		Obj=this;
	}

	void Start ()
{
	
	}
	public void  FBPopupTween()
	{
		// Content is filled before the slide-in starts.
		Obj.ShowFBpopupLc(SliderControlHorizontal.beatedScore,SliderControlHorizontal.beatedPersonName,SliderControlHorizontal.beatedPic);
		iTween.MoveTo(FbPopup,iTween.Hash("y",11.6,"time",0.7,"delay",.3,"islocal",true));
		iTween.MoveTo(FbBt,iTween.Hash("x",-0.5,"time",0.7,"delay",.5,"islocal",true));
		iTween.MoveTo(CloseBtn,iTween.Hash("y",25.28,"time",0.7,"delay",1,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
	}
	public void HideFbPopTween()
	{
		iTween.MoveTo(CloseBtn,iTween.Hash("y",22.7f,"time",0.5,"delay",.3,"islocal",true));
		iTween.MoveTo(FbBt,iTween.Hash("x",37,"time",0.5,"delay",.3,"islocal",true));
		// One second covers the 0.3 s delay plus the 0.5 s exit tweens.
		Invoke("GotoLevelSelection",1);
	}
	void GotoLevelSelection()
	{
		Application.LoadLevel("farm_levelselection");
	}
	/// <summary>
	/// Does nothing unless FB.IsLoggedIn is true. The name comes from the Parse user's "myname"
	/// field, falling back to GameStateManager.Username. Only the first word of each name is shown,
	/// so "Ann Lee" becomes "Ann".
	/// </summary>
	public void ShowFBpopupLc(string score, string beatedname, Texture beatedPic)
	{
		if (FB.IsLoggedIn)
				{
				        MyProfilepic.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture = GameStateManager.UserTexture;
						FrndProfilepic.GetComponent<Renderer>().material.mainTexture = beatedPic;
						FrndScoreText.text = score;
						MyscoreTxt.text =SliderControlHorizontal.CurrentPlayerLevelScore.ToString();
						string namelc = ""; 
						if (ParseUser.CurrentUser.ContainsKey("myname")) {
							namelc = ParseUser.CurrentUser["myname"].ToString();
						}  else {
					        namelc = GameStateManager.Username;
						}
						myName.text = namelc.Split(' ')[0];
						beatedName.text = beatedname.Split(' ')[0];

						StartCoroutine(sendPush(
				 				SliderControlHorizontal.beatedPushtoken, 
				 				namelc,
				 				SliderControlHorizontal.CurrentPlayerLevelScore.ToString(),
				 				MironoLevelParserXML.currentLevel.ToString()		
						 	)
						);
				}	
	}
	
	public void FBpopupClose()
	{
		LcAnim.IsFBscoreBeated = false;
		HideFbPopTween();
	}

	/// <summary>
	/// Only the name is URL-escaped. The token, score and level go into the query string as they
	/// are. yield return waits for the request to finish, and a null error means it succeeded.
	/// </summary>
	IEnumerator sendPush(string histoken, string hisname,string hisscore, string hislevel)
	{
						hisname = System.Uri.EscapeDataString(hisname);
						string mylink = "http://push.example/mobilegames/pushwoosh_farmparadise.php?"
						+ "histoken=" + histoken
						+ "&hisname=" + hisname
						+ "&hisscore=" + hisscore
						+ "&hislevel=" + hislevel;
						
						WWW www = new WWW(mylink);
						
						Debug.Log("Balutm sending Idiot push="+mylink);
						
						yield return www;
						if (www.error == null)
						{
							print ("balatm sent idiot push...."+ www.isDone + " "+ www.text );
						}else{
							print ("balatm error while idiot push....");
						}		
	}
}
