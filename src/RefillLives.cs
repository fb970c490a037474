/*
 * Handles clicks on two life-refill buttons, told apart by the GameObject name. On "VideoAdd_buy",
 * when saved lives are below CountTimer.MaxLives and a Unity ad is ready, a finished ad adds one
 * life and greys out the button for ten seconds. On "Buy", 100 coins buy five lives. Otherwise the
 * player is sent to the coin store, or in the InGame scene 100 coins may be spent to keep playing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class RefillLives : MonoBehaviour {
	public static bool makeitEnable = true;
	private int NeedCoins;
	private GameObject Vad_btn; 


	void Start(){
		NeedCoins = 1000;
		// The button is found by name across the scene, so Start throws if no object is called
		// "VideoAdd_buy".
		Vad_btn = GameObject.Find ("VideoAdd_buy");
		Vad_btn.GetComponent<BoxCollider> ().enabled = true;
		iTween.FadeTo (Vad_btn.transform.parent.gameObject, 1f, 0.5f);
	}

	/// <summary>
	/// Re-enables and fades back the button found in Start, not the passed object, ten seconds
	/// after a rewarded ad.
	/// </summary>
	IEnumerator enableBtn(GameObject VadBtn){
		yield return new WaitForSeconds (10);
		makeitEnable = true;
		Vad_btn.GetComponent<BoxCollider> ().enabled = true;
		iTween.FadeTo (Vad_btn.transform.parent.gameObject, 1f, 1f);

	}



	void OnMouseDown() {
		// Clicks are ignored while the shared CanClick gate is closed, and each accepted click
		// starts RestrictButtonClick on that object.
		if (!MironoLevelParserXML.CanClick) {
			return;
		}
		MironoLevelParserXML.mee.StartCoroutine (MironoLevelParserXML.mee.RestrictButtonClick ());

		print ("btn name " + name);
			if (name == ("VideoAdd_buy") && PlayerPrefs.GetInt (StoreManager.TotalLifes) < CountTimer.MaxLives) {
			Debug.Log(" ad is ready : "+Advertisement.IsReady(null));

			if(Advertisement.IsReady(null)){
				
				ShowOptions options = new ShowOptions();
				options.resultCallback = (result) => {
					Debug.Log("UnityAdsss="+result.ToString());
					// Only a result whose text is "Finished" rewards; skipped or failed ads give
					// nothing.
					if(result.ToString() == "Finished")
					{
						CountTimer.Instance.AddLives (1);
						makeitEnable = false;
						GetComponent<BoxCollider> ().enabled = false;
						iTween.FadeTo (transform.parent.gameObject, 0.2f, 1f);
						StartCoroutine("enableBtn",gameObject);
						gameConfigs.mee.jarToast ("one life added");

					}
				};

                Advertisement.Show(null, options);
			}
        
		} else if (name == ("VideoAdd_buy")) {
			gameConfigs.mee.jarToast ("Already lives are full");
        
		} else if (name == ("Buy") && PlayerPrefs.GetInt (StoreManager.TotalLifes) < CountTimer.MaxLives) {
			

			// On a true result, five lives are added and the coin label, if one exists, is
			// refreshed from PlayerPrefs.
			if (StoreManager.CHECK_COINS_AND_DEDUCT (100)) {
				CountTimer.Instance.AddLives (5);
				if(GameObject.Find ("coins_txt")){
				GameObject.Find ("coins_txt").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt (StoreManager.KEY_COINS).ToString ();
				}

				Farm_shop.PageNameis="LevelSelction";
				gameConfigs.mee.jarToast ("Five lifes added");
			} 
			else {
				Farm_shop.PageNameis="BuyCoins";

				// In the InGame scene, a balance of at least 100 is spent on KeepPlayingClicked;
				// otherwise the purchase page or the shop opens.
				if (Application.loadedLevelName=="InGame") {
					if (PlayerPrefs.GetInt (StoreManager.KEY_COINS) >=100) {
						StoreManager.RemoveCoins (100);
						PopUpNavigator.obj.KeepPlayingClicked ();
					} else {
						PopUpNavigator.obj.ShowPurchasePage ();
					}
				} else {
					Farm_shop.mee.OpenStore ();
				}
            }
        }
    }
}
