/*
 * Each instance is a footer power-up button identified by comparing its GameObject name with
 * StoreManager constants. One second after Start it swaps in unlocked artwork. A click while the
 * game is running maps the name to an index and calls UnlockInGamePowerUp. That call opens the
 * confirmation popup when the power-up is locked or has no uses left; otherwise it toggles it as
 * the armed selection with a pulsing scale. validateBuy spends coins for three more uses. The
 * statics PwrInt, PwrString, selectedPowerIs and TweeningObject_cyviza carry the current choice
 * across all buttons.
 */
using UnityEngine;


public class Extrapack_btns : MonoBehaviour
{
	/// <summary>
	/// Index of the last clicked power-up; validateBuy and the popup act on it.
	/// </summary>
	public static int PwrInt;
	/// <summary>
	/// The button currently pulsing as armed. All buttons share it, so arming one can shrink the
	/// previous one back.
	/// </summary>
	public static GameObject TweeningObject_cyviza;
	public string[] powerupNames = new string[]{ "Digger", "Free swap", "Bomber", "Plucker", "Column", "Zip Zap", "Transformer", "Bomber", "Bomber" };
	/// <summary>
	/// Indexed by the number passed to UnlockInGamePowerUp.
	/// </summary>
	string[] PowerDescription = new string[] {
		"Digs out one veggie",
		"Lets you move two different veggies",
		"Harvests a row of veggies",
		"Removes all same type of veggies",
		"Clears a column of veggies",
		"Removes a row & column full of veggies",
		"Harvests a 3x3 grid veggies",
		"Harvests a 3x3 grid veggies"
	};
	public static  Extrapack_btns mee;
	//select power
	public static string selectedPowerIs = "None", powerOnpanel = "None";
	public static string PwrString = "hello";

	void Start ()
	{
		mee = this;
		// CallLater reads ExtraPack.mee, which ExtraPack assigns in its own Start.
		Invoke ("CallLater", 1);
	}

	void CallLater ()
	{
		// unlok or lok Loly_POOP at 1st icon
		#region new image change
		if (name == StoreManager.LOLYPOP && PlayerPrefs.GetInt (StoreManager.powerUpsLocked [0]) >= 1) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [0];
		}
		if (name == StoreManager.FREESWITCH && PlayerPrefs.GetInt (StoreManager.powerUpsLocked [1]) >= 1) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [1];
		}
		if (name == StoreManager.ROCKET_H && PlayerPrefs.GetInt (StoreManager.powerUpsLocked [2]) >= 1) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [2];
		}
		if (name == StoreManager.MAGICBALL && PlayerPrefs.GetInt (StoreManager.powerUpsLocked [3]) >= 1) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [3];
		}
		if (name == StoreManager.ROCKET_V && PlayerPrefs.GetInt (StoreManager.powerUpsLocked [4]) >= 1) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [4];
		}
		if (name == StoreManager.CHOCO_PLUS_PWR && PlayerPrefs.GetInt (StoreManager.powerUpsLocked [5]) >= 1) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [5];
		}
		// The colour changer only has its renderer enabled; the unlocked art goes to ExtraPack's
		// separate icon.
		if (name == StoreManager.COLORCHANGER && PlayerPrefs.GetInt (StoreManager.powerUpsLocked [6]) >= 1) {
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			ExtraPack.mee.colorTransformIcon.gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [6];
		}
		if (name == StoreManager.CHOCOGRID && PlayerPrefs.GetInt (StoreManager.powerUpsLocked [7]) >= 1) {
			gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [7];
		}
		#endregion
		// In challenge mode every button gets its unlocked sprite whatever its flag, matching the
		// challenge-mode bypass in the click and buy paths.
		if (LcontrollerNew.isChallengemode) {
			if (name == StoreManager.LOLYPOP) {
				gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [0];
			}
			if (name == StoreManager.FREESWITCH) {
				
				gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [1];
			}
			if (name == StoreManager.ROCKET_H) {
				gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [2];

			}
			if (name == StoreManager.MAGICBALL) {
				gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [3];

			}
			if (name == StoreManager.ROCKET_V) {
				gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [4];

			}
			if (name == StoreManager.CHOCO_PLUS_PWR) {
				gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [5];

			}
			// Here, unlike the flag-based branch above, the colour changer's own sprite is
			// replaced.
			if (name == StoreManager.COLORCHANGER) {
				gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [6];

			}
			if (name == StoreManager.CHOCOGRID) {
				gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [7];

			}
		}
		
	}//END

	/// <summary>
	/// Unlocks each of indices 0 to 7 that is still locked and whose level threshold in
	/// Farm_shop.PowerUp_cost has been reached, granting 2 uses. Example: threshold 10, 12 levels
	/// unlocked, flag 0 → flag 1, stored count +2, and ExtraPack.powerPacks copies it. A second run
	/// skips that index because its flag is now 1.
	/// </summary>
	public void PowerUpsUnlocking ()
	{
		for (int i = 0; i <= 7; i++) {
			if (PlayerPrefs.GetInt (StoreManager.powerUpsLocked [i]) <= 0 && PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr) >= Farm_shop.PowerUp_cost [i]) {
				PlayerPrefs.SetInt (StoreManager.powerUpsLocked [i], 1);
				PlayerPrefs.SetInt (StoreManager.powerUpsCount [i], PlayerPrefs.GetInt (StoreManager.powerUpsCount [i]) + 2);
				ExtraPack.powerPacks [i] = PlayerPrefs.GetInt (StoreManager.powerUpsCount [i]);
				if (PwrString == StoreManager.COLORCHANGER) {
					
					GameObject.Find ("icconnfg").gameObject.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.footer_boosters [i];
				}
			}
		}
	}

	/// <summary>
	/// Buys 3 uses of power-up PwrInt for Farm_shop.PowerUp_Coins_cost[PwrInt] coins, allowed when
	/// unlocked or in challenge mode. Example: 500 coins, cost 200 → 300 coins, count 0 → 3. With
	/// too few coins the purchase page opens only if the power-up is unlocked.
	/// </summary>
	public void validateBuy ()
	{
		selectedPowerIs = "None";
		if (PlayerPrefs.GetInt (StoreManager.powerUpsLocked [PwrInt]) > 0 || LcontrollerNew.isChallengemode) {
			if (PlayerPrefs.GetInt (StoreManager.KEY_COINS) >= Farm_shop.PowerUp_Coins_cost [PwrInt]) {
				PlayerPrefs.SetInt (StoreManager.KEY_COINS, PlayerPrefs.GetInt (StoreManager.KEY_COINS) - Farm_shop.PowerUp_Coins_cost [PwrInt]);

				PlayerPrefs.SetInt (StoreManager.powerUpsCount [PwrInt], PlayerPrefs.GetInt (StoreManager.powerUpsCount [PwrInt]) + 3);
				ExtraPack.powerPacks [PwrInt] = PlayerPrefs.GetInt (StoreManager.powerUpsCount [PwrInt]);
				ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, PwrString);
				// A successful buy closes the confirmation popup; failed paths leave it open.
				CloseBoosterPopup ();
			}// need coins
			else {
				if (PlayerPrefs.GetInt (StoreManager.powerUpsLocked [PwrInt]) > 0) {
					print ("show store for no coins");
					PopUpNavigator.obj.ShowPurchasePage ();
				}
			}// buy these coins
		} else {
			if (PlayerPrefs.GetInt (StoreManager.powerUpsLocked [PwrInt]) > 0) {
				print ("show store for no coins");
				PopUpNavigator.obj.ShowPurchasePage ();
			}// buy these coins
		}
		// Labels and the gem and coin texts refresh on every path, including failed buys.
		ExtraPack.mee.updatePowerpackText ();
		PopUpNavigator.mee.gems_txt.GetComponent<TextMesh> ().text = string.Empty + PlayerPrefs.GetInt (StoreManager.TotalGems);
		PopUpNavigator.mee.Coins_txt.GetComponent<TextMesh> ().text = "   " + PlayerPrefs.GetInt (StoreManager.KEY_COINS);
	
	}//On_purchase

	void hidepopUp ()
	{
		PopUpNavigator.mee.NotEnoughPopup.SetActive (false);
	}

	public void CloseBoosterPopup ()
	{
		// Acts only when the confirmation popup is BackButton's current popup, so a second call or
		// a back press on another popup does nothing.
		if (BackButton.CurrentPopup != PopUpNavigator.mee.Conformation_popup) {
			return;
		}
		BackButton.Instance.Remove ();
		// Pairs with the += in UnlockInGamePowerUp so handlers do not pile up over repeated
		// openings.
		BackButton.CloseCurrentPopupEvent -= CloseBoosterPopup;
		Debug.Log ("-----------  : " + PopUpNavigator.mee.Conformation_popup);
		selectedPowerIs = "None";
		TweeningObject_cyviza = null;
		PopUpNavigator.mee.Conformation_popup.SetActive (false);
		WinningConditions.obj.BoosterOpened = false;
	}

	/// <summary>
	/// PNum must match PName's index in StoreManager's arrays; OnMouseUpAsButton supplies the
	/// pairs.
	/// </summary>
	public void UnlockInGamePowerUp (int PNum, string PName)
	{
		onMouseDownFun.mee.PunchIt (gameObject, false);
		PwrInt = PNum;
		PwrString = PName;
		PopUpNavigator.mee.powerupDescription_txt.text = PowerDescription [PNum];
		PopUpNavigator.mee.powerup_txt.text = powerupNames [PNum];
		// Locked outside challenge mode: shows an info popup with the buy button hidden and the
		// unlock level, then returns before BoosterOpen.
		if (PlayerPrefs.GetInt (StoreManager.powerUpsLocked [PNum]) <= 0 && !LcontrollerNew.isChallengemode) {
			PopUpNavigator.mee.buyBtn.SetActive (false);
			PopUpNavigator.mee.Conformation_popup.SetActive (true);
			PopUpNavigator.mee.image_display.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.powerUpImages [PNum];
			PopUpNavigator.mee.Info_txt.text = "Unlocks at level " + Farm_shop.PowerUp_cost [PNum];
			BackButton.Instance.Add (PopUpNavigator.mee.Conformation_popup);
			BackButton.CloseCurrentPopupEvent += CloseBoosterPopup;
			WinningConditions.obj.BoosterOpened = true;
			return;
		}
		if (PlayerPrefs.GetInt (StoreManager.powerUpsLocked [PwrInt]) >= 1 || LcontrollerNew.isChallengemode) {	//unlock
			// Unlocked with no uses left: shows the popup with the buy button and the coin price,
			// leaving validateBuy to complete the purchase.
			if (PlayerPrefs.GetInt (StoreManager.powerUpsCount [PwrInt]) <= 0) {	//unlock and no buy
				PopUpNavigator.mee.buyBtn.SetActive (true);
				PopUpNavigator.mee.Conformation_popup.SetActive (true);
				PopUpNavigator.mee.image_display.GetComponent<SpriteRenderer> ().sprite = PopUpNavigator.mee.powerUpImages [PwrInt];
				PopUpNavigator.mee.Info_txt.text = "Need " + Farm_shop.PowerUp_Coins_cost [PwrInt] + " Coins to buy the powerup.";
				BackButton.Instance.Add (PopUpNavigator.mee.Conformation_popup);
				BackButton.CloseCurrentPopupEvent += CloseBoosterPopup;
				WinningConditions.obj.BoosterOpened = true;
			} else {//yes powerup
				
				// Repeats the outer condition, so with uses left this always arms or disarms.
				if (PlayerPrefs.GetInt (StoreManager.powerUpsLocked [PwrInt]) >= 1 || LcontrollerNew.isChallengemode) {
					if (PlayerPrefs.GetInt (StoreManager.powerUpsCount [PwrInt]) >= 1) {
						// Arming while another button pulses shrinks that one back to 3.7 first.
						if (TweeningObject_cyviza != null) {
							print (" selcting another power ");
							iTween.ScaleTo (TweeningObject_cyviza, iTween.Hash ("x", 3.7f, "y", 3.7f));
						}
						// A second click on the armed button disarms it and returns early,
						// skipping BoosterOpen.
						if (TweeningObject_cyviza == gameObject) {
							print (" deselcting power ");
							iTween.ScaleTo (TweeningObject_cyviza, iTween.Hash ("x", 3.7f, "y", 3.7f));
							selectedPowerIs = "None";
							TweeningObject_cyviza = null;
							return;
						}
						selectedPowerIs = name;
						// Free swap also plays a short sideways animation, destroyed after 0.8
						// seconds.
						if (selectedPowerIs == StoreManager.FREESWITCH) {
							GameObject AnimNew = (GameObject)Instantiate (GameManager.mee.AllpowerupAnim [2]);
							AnimNew.transform.localScale = new Vector3 (3f, 3f, 3f);
							AnimNew.transform.position = new Vector3 (0, 0, -25f);
							iTween.MoveTo (AnimNew.gameObject, iTween.Hash ("x", AnimNew.transform.position.x + 2, "time", 0.5f, "looptype", iTween.LoopType.pingPong));
							Destroy (AnimNew, 0.8f);
						}
						TweeningObject_cyviza = gameObject;
						// Ping-pongs between the current scale and 5 every 0.5 seconds, marking
						// the armed button until another click shrinks it.
						iTween.ScaleTo (gameObject, iTween.Hash ("x", 5, "y", 5, "time", 0.5f, "looptype", iTween.LoopType.pingPong));
						WinningConditions.obj.BoosterOpened = false;

					}
					
				}//unlock
			}	//buy
		}
		
		PopUpNavigator.obj.BoosterOpen ();

		Debug.Log (" aaa");
	}

	void OnMouseUpAsButton ()
	{
		// Clicks do nothing once the game is over.
		if (WinningConditions.obj.isGameOver == true) {
		} else {
			// UnlockInGamePowerUp may later set this to "None" when deselecting.
			selectedPowerIs = name;
			if (selectedPowerIs == StoreManager.LOLYPOP) {
				UnlockInGamePowerUp (0, StoreManager.LOLYPOP);
			}
			if (selectedPowerIs == StoreManager.MAGICBALL) {
				UnlockInGamePowerUp (3, StoreManager.MAGICBALL);
			}
			if (selectedPowerIs == StoreManager.ROCKET_H) {
				UnlockInGamePowerUp (2, StoreManager.ROCKET_H);
			}
			if (selectedPowerIs == StoreManager.ROCKET_V) {
				UnlockInGamePowerUp (4, StoreManager.ROCKET_V);
			}
			if (selectedPowerIs == StoreManager.CHOCO_PLUS_PWR) {
				UnlockInGamePowerUp (5, StoreManager.CHOCO_PLUS_PWR);
			}
			if (selectedPowerIs == StoreManager.FREESWITCH) {
				UnlockInGamePowerUp (1, StoreManager.FREESWITCH);

			}
			if (selectedPowerIs == StoreManager.CHOCOGRID) {
				UnlockInGamePowerUp (7, StoreManager.CHOCOGRID);

			}
			if (selectedPowerIs == StoreManager.COLORCHANGER) { 
				UnlockInGamePowerUp (6, StoreManager.COLORCHANGER);
			}
			// Gem and coin texts refresh after every click, whatever branch ran.
			PopUpNavigator.mee.gems_txt.GetComponent<TextMesh> ().text = string.Empty + PlayerPrefs.GetInt (StoreManager.TotalGems);

			PopUpNavigator.mee.Coins_txt.GetComponent<TextMesh> ().text = "   " + PlayerPrefs.GetInt (StoreManager.KEY_COINS);
		}//end else
	}
}
