/*
 * Opens the buy-lives popup when this object is tapped, unless the more-games view is showing. The
 * popup is reset to zero scale and its recorded start position and grown in, then two coroutines
 * reveal strips and buttons one at a time. Only after the last button appears is the popup pushed
 * on the back stack with HideLivesPage subscribed. HideLivesPage closes the popup only while it is
 * the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Parse;

public class Buttonlives : MonoBehaviour
{
	GameObject getmorelivesobj;
	public GameObject Tint;

	public static Buttonlives obj;

	public GameObject[] Strips;
	public GameObject[] Buttons;

	/// <summary>
	/// Start position of the popup, captured once in Start. ShowLifepage restores it because
	/// HideLivesPage moves the popup up as it shrinks.
	/// </summary>
	Vector3 defaultLivesPagePos;

	/// <summary>
	/// Added on the first button sound and reused after that.
	/// </summary>
	AudioSource MyAudioSource;

	// Use this for initialization
	void Start ()
	{
		obj = this;
		defaultLivesPagePos = Farm_shop.mee.ConformationPopUp_Buylifes.transform.localPosition;
		for(int i=0; i< Buttons.Length; i++)
		{
			Buttons[i].SetActive(false);
		}
	}
	
	private void OnMouseDown()
	{
		if (!gameConfigs.ismoreGamesShowing)
		{
			iTween.PunchPosition(gameObject, iTween.Hash("y",-1,"time",1));
			ShowLifepage ();	
		}
		
	}
	
	public void ShowLifepage()
	{
       Farm_shop.PageNameis = "lifesPage";
		// Zero scale comes first so the ScaleTo below grows the popup from nothing. iTween.Stop
		// clears any hide tween still running before the position is reset.
		Farm_shop.mee.ConformationPopUp_Buylifes.transform.localScale = Vector3.zero;
		Farm_shop.mee.ConformationPopUp_Buylifes.SetActive (true);
		iTween.Stop (Farm_shop.mee.ConformationPopUp_Buylifes);
		Farm_shop.mee.ConformationPopUp_Buylifes.transform.localPosition = defaultLivesPagePos;
		iTween.ScaleTo (Farm_shop.mee.ConformationPopUp_Buylifes, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad));
		iTween.PunchScale(Farm_shop.mee.ConformationPopUp_Buylifes, iTween.Hash("x", 0.05, "y", 0.05, "time", 1, "delay", 0.3));

		StartCoroutine (FBMainMenu.Instance.SetToOriginalScale (1.35f, Farm_shop.mee.ConformationPopUp_Buylifes, Vector3.one));
		
		Tint.SetActive (true);
		
		// Both coroutines wait 0.3 s and then reveal one item every 0.3 s. Example: with three
		// buttons, the back-stack registration at the end of showButtons happens about 0.3 + 3 ×
		// 0.3 = 1.2 s after opening.
		StartCoroutine(showStrips(0.3f));
		StartCoroutine(showButtons(0.3f));
		LController.isEnabled = false;
		FBMessageButton messageButton = FindObjectOfType<FBMessageButton>();
		if (messageButton)
		{
			messageButton.GotMessages();
		}

		if (farm_levelSelection.GameFx_sound) 
		{
			print ("playing sound....." + GameManager.gamePaused);

			if (MyAudioSource == null)
				MyAudioSource = gameObject.AddComponent<AudioSource>();
			MyAudioSource.clip = AllGameSounds.mee.ButtonSound;
			MyAudioSource.Play ();
		}
	}
	
	public void HideLivesPage()
	{
		if (BackButton.CurrentPopup != Farm_shop.mee.ConformationPopUp_Buylifes)
			return;
		Farm_shop.PageNameis = "LevelSelction";
		// The popup is shrunk and moved up but left active; ShowLifepage undoes both on the next
		// open.
		iTween.ScaleTo (Farm_shop.mee.ConformationPopUp_Buylifes, iTween.Hash("x", 0f, "y", 0f, "time", 0.3f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Farm_shop.mee.ConformationPopUp_Buylifes, iTween.Hash("y", 2f, "time", 0.3f, "easetype", iTween.EaseType.linear,"islocal",true));
		Tint.SetActive (false);
		BackButton.Instance.Remove ();
		BackButton.CloseCurrentPopupEvent -= HideLivesPage;
	}
	
	IEnumerator makeGameObjectDeactive(GameObject obj, float waitTime, bool active){
		yield return new WaitForSeconds(waitTime);
		obj.SetActive(active);
	}
	
	IEnumerator showStrips(float waitTime)
	{
		for(int i=0; i< Strips.Length; i++)
		{
			// Each strip starts rotated to -90 on x and hidden, then springs back to 0 as it
			// appears.
			Strips[i].transform.eulerAngles = new Vector3(-90f,0,0);
			Strips[i].SetActive(false);
		}
		
	    yield return new WaitForSeconds(waitTime);	
		
		for(int i=0; i< Strips.Length; i++)
		{
			iTween.RotateTo(Strips[i].gameObject, iTween.Hash("x", 0,"time", 0.5, "easetype", "Spring"));
			Strips[i].SetActive(true);
			
			yield return new WaitForSeconds(0.3f);
		}
	}
	
	IEnumerator showButtons(float waitTime)
	{
		for(int i=0; i<Buttons.Length; i++)
		{
			Buttons[i].SetActive(false);
		}
		yield return new WaitForSeconds(waitTime);
		
		for(int i=0; i<Buttons.Length; i++)
		{
			iTween.ScaleFrom(Buttons[i].gameObject, iTween.Hash("x", Buttons[i].transform.localScale.x*0.75f
			                                             ,"y", Buttons[i].transform.localScale.y*1.25f
			                                             ,"time", 1
			                                             ,"easetype", iTween.EaseType.easeOutElastic));
			
			Buttons[i].SetActive(true);
			
			yield return new WaitForSeconds(0.3f);
		}

		BackButton.Instance.Add (Farm_shop.mee.ConformationPopUp_Buylifes);
		BackButton.CloseCurrentPopupEvent += HideLivesPage;
	}
	
}
