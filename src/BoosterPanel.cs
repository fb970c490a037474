/*
 * Manages the pre-level choice among four boosters, indexed 0 to 3 as ColorBooster1 to
 * ColorBooster4. DisplayBooster is the entry point. It toggles a booster that is already owned,
 * opens this panel as a purchase offer when the booster is unlocked but none are saved, and
 * otherwise shows a level-unlock popup. PurchaseBooster then acts on the booster that
 * DisplayBooster stored in selectedButton. Both popups go on the BackButton stack and subscribe to
 * CloseCurrentPopupEvent. Their close handlers remove and unsubscribe only while their own popup
 * is the current one.
 */
using System.Collections.Generic;
using UnityEngine;
using Parse;


public class BoosterPanel : MonoBehaviour {

public  GameObject bg;
	public  GameObject closebtn;
	public  GameObject boostername_title;
	public  GameObject booster1;
	public  GameObject booster2;
	public  GameObject booster3;
	public  GameObject booster4;
	public  GameObject selboo_title;

	public static BoosterPanel obj;

 public GameObject SelectedBooster;
	public GameObject SB_SelectBooster;
	public  TextMesh Booster_cost_txt;

	/// <summary>
	/// Coin price per booster, indexed like the four booster slots: booster 1 costs 50, booster 2
	/// costs 125, booster 3 costs 50 and booster 4 costs 100. DisplayBooster shows these prices and
	/// PurchaseBooster charges them.
	/// </summary>
	public static int[] BoosterRates = new int[4]{50,125,50,100};

	/// <summary>
	/// Name of the booster offered in the open purchase panel. It stays empty until DisplayBooster
	/// opens the panel, and while it is empty PurchaseBooster matches no branch and does nothing.
	/// </summary>
	string selectedButton = string.Empty;

	public  void ShowPanel(){
		gameObject.SetActive (true);
	}

	public void HidePanel(){
		// Every opening of the panel subscribes HidePanel to the shared close event, so this guard
		// stops it from acting when another popup is on top. Without it, the handler would hide
		// this panel and pop another popup's entry from the back stack.
		if (BackButton.CurrentPopup != gameObject)
			return;
		gameObject.SetActive (false);
		// Pops the entry that DisplayBooster pushed and drops the subscription, so each Add and +=
		// is paired with one Remove and -=.
		BackButton.Instance.Remove ();
		BackButton.CloseCurrentPopupEvent -= HidePanel;
	}
	public void  PurchaseBooster()
	{
		print ("purchasae booster");
		// Coins are read once up front, and each branch compares against this snapshot.
		int coinns=PlayerPrefs.GetInt(StoreManager.KEY_COINS);
		if(selectedButton == "ColorBooster1"){
			// The purchase goes through only with enough coins and none of this booster saved; if
			// either check fails the store opens instead. Example: 120 coins for booster 2 at 125
			// opens the store, while 120 coins for booster 1 at 50 with none saved charges 50 and
			// saves 5.
			if(coinns >= BoosterRates[0] && StoreManager.GET_BOOSTER1_SAVED() <= 0){
				StoreManager.RemoveCoins(BoosterRates[0]);
                StoreManager.SET_BOOSTER1(5);
				// Refreshes the slot's count label from the saved value and hides its plus icon,
				// the same display rule SetBoosterContainsText uses for counts above zero.
				TargetBoard.obj.BoostersHave[0].text = string.Empty+ StoreManager.GET_BOOSTER1_SAVED();
				TargetBoard.obj.BoosterPlus[0].SetActive(false);
                gameConfigs.mee.jarToast("Booster purchased successfully..!");
				}
			else{
				print ("NEED TO SHOW STORE..");
				// The slider object is turned off before the store opens, and the slot is set to
				// the no-booster display: empty label and plus icon shown.
				SliderControlHorizontal.mee.gameObject.SetActive (false);
				Farm_shop.mee.OpenStore();
				TargetBoard.obj.BoostersHave[0].text = string.Empty; 
				TargetBoard.obj.BoosterPlus[0].SetActive(true);}
				
		}
		// Boosters 2 to 4 follow the same steps with their own price, but save a count of 3
		// instead of 5.
		if(selectedButton == "ColorBooster2"){
			if(coinns >= BoosterRates[1] && StoreManager.GET_BOOSTER2_SAVED()<=0) {
				StoreManager.RemoveCoins(BoosterRates[1]);
                StoreManager.SET_BOOSTER2(3);
				TargetBoard.obj.BoostersHave[1].text =  string.Empty+StoreManager.GET_BOOSTER2_SAVED();
				TargetBoard.obj.BoosterPlus[1].SetActive(false);
                gameConfigs.mee.jarToast("Booster purchased successfully..!");
				}
			else{
				print ("NEED TO SHOW STORE..");
				SliderControlHorizontal.mee.gameObject.SetActive (false);
				Farm_shop.mee.OpenStore();
				TargetBoard.obj.BoostersHave[1].text =  string.Empty;
				TargetBoard.obj.BoosterPlus[1].SetActive(true);}
		}
		if(selectedButton == "ColorBooster3"){
			if(coinns >= BoosterRates[2] && StoreManager.GET_BOOSTER3_SAVED()<=0) {
				StoreManager.RemoveCoins(BoosterRates[2]);
                StoreManager.SET_BOOSTER3(3);
				TargetBoard.obj.BoostersHave[2].text = string.Empty+StoreManager.GET_BOOSTER3_SAVED();
				TargetBoard.obj.BoosterPlus[2].SetActive(false);
                gameConfigs.mee.jarToast("Booster purchased successfully..!");
				}
			else{
				print ("NEED TO SHOW STORE..");
				SliderControlHorizontal.mee.gameObject.SetActive (false);
				Farm_shop.mee.OpenStore();
				TargetBoard.obj.BoostersHave[2].text =  string.Empty;
				TargetBoard.obj.BoosterPlus[2].SetActive(true);}
		}
		if(selectedButton == "ColorBooster4"){
			if(coinns >= BoosterRates[3] && StoreManager.GET_BOOSTER4_SAVED()<=0) {
				StoreManager.RemoveCoins(BoosterRates[3]);
                StoreManager.SET_BOOSTER4(3);
				TargetBoard.obj.BoostersHave[3].text = string.Empty+StoreManager.GET_BOOSTER4_SAVED();
				TargetBoard.obj.BoosterPlus[3].SetActive(false);
                gameConfigs.mee.jarToast("Booster purchased successfully..!");
				}
			else{
				print ("NEED TO SHOW STORE..");
				SliderControlHorizontal.mee.gameObject.SetActive (false);
				Farm_shop.mee.OpenStore();
				TargetBoard.obj.BoostersHave[3].text =  string.Empty;
				TargetBoard.obj.BoosterPlus[3].SetActive(true);}
		}
	}
	
	/// <summary>
	/// Closes the SelectedBooster object and then redraws all four slot labels, so counts that
	/// changed while it was open are shown.
	/// </summary>
	public  void HideSelectBooster(){
		SelectedBooster.SetActive (false);
		SetBoosterContainsText ();
		}
	
	/// <summary>
	/// Redraws all four booster slots from the saved counts. A count above zero is shown as text
	/// with the plus icon hidden; zero or less clears the text and shows the plus icon. Unlike
	/// PurchaseBooster, it goes through TargetBoard.mee.
	/// </summary>
	public void SetBoosterContainsText(){	
		if(StoreManager.GET_BOOSTER1_SAVED() > 0){
			TargetBoard.mee.BoostersHave[0].text = string.Empty+StoreManager.GET_BOOSTER1_SAVED();
			TargetBoard.mee.BoosterPlus[0].SetActive(false);
			}
		else{TargetBoard.mee.BoostersHave[0].text = string.Empty;
			TargetBoard.mee.BoosterPlus[0].SetActive(true);}
		
		
		if(StoreManager.GET_BOOSTER2_SAVED() > 0){
			TargetBoard.mee.BoostersHave[1].text = string.Empty+StoreManager.GET_BOOSTER2_SAVED();
			TargetBoard.mee.BoosterPlus[1].SetActive(false);
			}
		else{TargetBoard.mee.BoostersHave[1].text = string.Empty;
			TargetBoard.mee.BoosterPlus[1].SetActive(true);}
		
		
		if(StoreManager.GET_BOOSTER3_SAVED() > 0){
			TargetBoard.mee.BoostersHave[2].text = string.Empty+StoreManager.GET_BOOSTER3_SAVED();
			TargetBoard.mee.BoosterPlus[2].SetActive(false);
			}
		else{TargetBoard.mee.BoostersHave[2].text = string.Empty;
			TargetBoard.mee.BoosterPlus[2].SetActive(true);}
		
		
		if(StoreManager.GET_BOOSTER4_SAVED() > 0){
			TargetBoard.mee.BoostersHave[3].text = string.Empty+StoreManager.GET_BOOSTER4_SAVED();
			TargetBoard.mee.BoosterPlus[3].SetActive(false);
			}
		else{TargetBoard.mee.BoostersHave[3].text = string.Empty;
			TargetBoard.mee.BoosterPlus[3].SetActive(true);}
		}
	
	/// <summary>
	/// Handles a tap on a booster slot. For the named booster, the active state of its rtN
	/// indicator picks the path: inactive means select or offer, active means deselect. Only the
	/// block whose name matches does anything, so an unknown name just clears selectedButton and
	/// hides all four panel images.
	/// </summary>
	public void DisplayBooster(string BoosterName){
		// Clearing this first means an old purchase target cannot outlive a tap that does not
		// reopen the panel.
		selectedButton = string.Empty;
		booster1.SetActive(false);
		booster2.SetActive(false);
		booster3.SetActive(false);
		booster4.SetActive(false);
		print(StoreManager.GET_BOOSTER1_SAVED()+" <<booster  "+PlayerPrefs.GetInt(StoreManager.BOOSTER_KEY1));
		print("booster name :  "+BoosterName+"  >> "+TargetBoard.mee.rt3.activeSelf+" >> "+TargetBoard.mee.rt4.activeSelf);
		
		// Booster 1 is the only booster that changes game state here. Selecting it adds 5 moves to
		// the current level and refreshes the mission label, and the matching deselect below takes
		// them back. Example: 20 moves become 25 on select and 20 again on deselect, which holds
		// as long as rt1 stays in step with isBooster1_selected.
		if(BoosterName == "ColorBooster1" && !TargetBoard.mee.rt1.activeSelf){
			if(StoreManager.GET_BOOSTER1_SAVED() >= 1){
				StoreManager.isBooster1_selected = 1;
				MironoLevelParserXML.currentLevelVo.moves += 5;
				PreGameBoard.mee.Missionlabel();
				print(" moves **  :"+MironoLevelParserXML.currentLevelVo.moves);
				print(" selected  booster at start ");
				TargetBoard.mee.rt1.SetActive(true);
			}
			else if(PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[0]) >= 1)
			{
			// Unlocked but none saved: opens this panel as a purchase offer for booster 1 and
			// records it in selectedButton for PurchaseBooster.
			gameObject.SetActive(true);
				booster1.SetActive(true);
				booster2.SetActive(false);
				booster3.SetActive(false);
				booster4.SetActive(false);
				selectedButton = BoosterName;
				boostername_title.GetComponent<TextMesh>().text = "Extra 5 moves";
				selboo_title.GetComponent<TextMesh>().text ="Gives You 5 extra moves at the \n start of the level";
				Booster_cost_txt.text = string.Empty+BoosterRates[0];
				// Each offer pushes the panel on the back stack and subscribes HidePanel, which
				// undoes both.
				BackButton.Instance.Add(gameObject);
				BackButton.CloseCurrentPopupEvent += HidePanel;
			}
			else{
				// Not yet unlocked: index 0 picks the sprite and the unlock level shown.
				showUnlockLevel(0);
			}
		}
		else if(BoosterName == "ColorBooster1" && TargetBoard.mee.rt1.activeSelf){
			StoreManager.isBooster1_selected = 0;
			MironoLevelParserXML.currentLevelVo.moves -= 5;
			PreGameBoard.mee.Missionlabel();
			TargetBoard.mee.rt1.SetActive(false);
		}
		
		// Boosters 2 to 4 follow the same three paths, but only set their selection flag and
		// indicator and leave the move count alone.
		if(BoosterName == "ColorBooster2" && !TargetBoard.mee.rt2.activeSelf){
			if(StoreManager.GET_BOOSTER2_SAVED() >= 1){
				StoreManager.isBooster2_selected = 1;
				TargetBoard.mee.rt2.SetActive(true);
			}
			else if(PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[1]) >= 1 )
			{
				gameObject.SetActive(true);
				booster1.SetActive(false);
				booster2.SetActive(true);
				booster3.SetActive(false);
				booster4.SetActive(false);
				selectedButton = BoosterName;
				boostername_title.GetComponent<TextMesh>().text = "Plucker";
				selboo_title.GetComponent<TextMesh>().text = "Gives You 3 extra Pluckers ";
				Booster_cost_txt.text = string.Empty+BoosterRates[1];
				BackButton.Instance.Add(gameObject);
				BackButton.CloseCurrentPopupEvent += HidePanel;
			}
			else{
				showUnlockLevel(1);
			}
		}
		else if(BoosterName == "ColorBooster2" && TargetBoard.mee.rt2.activeSelf){
			StoreManager.isBooster2_selected = 0;
			TargetBoard.mee.rt2.SetActive(false);
			}
		
		if(BoosterName == "ColorBooster3" && !TargetBoard.mee.rt3.activeSelf){
			if(StoreManager.GET_BOOSTER3_SAVED() >= 1){
				StoreManager.isBooster3_selected = 1;
				TargetBoard.mee.rt3.SetActive(true);
			}
			else if(PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[2]) >= 1)
			{
				gameObject.SetActive(true);
				booster1.SetActive(false);
				booster2.SetActive(false);
				booster3.SetActive(true);
				booster4.SetActive(false);
				selectedButton = BoosterName;
				boostername_title.GetComponent<TextMesh>().text = "Row Swiper";
				selboo_title.GetComponent<TextMesh>().text = "Gives You 3 extra Row Swiper ";
				Booster_cost_txt.text = string.Empty+BoosterRates[2];
				BackButton.Instance.Add(gameObject);
				BackButton.CloseCurrentPopupEvent += HidePanel;
			}
			else{
				showUnlockLevel(2);
			}
			}
		else if(BoosterName == "ColorBooster3" && TargetBoard.mee.rt3.activeSelf){
			StoreManager.isBooster3_selected = 0;
			TargetBoard.mee.rt3.SetActive(false);
			}
		
		if(BoosterName == "ColorBooster4" && !TargetBoard.mee.rt4.activeSelf){
			if(StoreManager.GET_BOOSTER4_SAVED() >= 1){
				StoreManager.isBooster4_selected = 1;
				TargetBoard.mee.rt4.SetActive(true);
			}
			else if(PlayerPrefs.GetInt(StoreManager.dallelixBoostersUnlocked[3]) >= 1)
			{
				gameObject.SetActive(true);
				booster1.SetActive(false);
				booster2.SetActive(false);
				booster3.SetActive(false);
				booster4.SetActive(true);
				selectedButton = BoosterName;
				boostername_title.GetComponent<TextMesh>().text = "3x3 Blast";
				selboo_title.GetComponent<TextMesh>().text = "Gives You 3 extra Grid Blasts ";
				Booster_cost_txt.text = string.Empty+BoosterRates[3];
				BackButton.Instance.Add(gameObject);
				BackButton.CloseCurrentPopupEvent += HidePanel;
			}
			else{
				showUnlockLevel(3);
			}
			}
		else if(BoosterName == "ColorBooster4" && TargetBoard.mee.rt4.activeSelf){
			StoreManager.isBooster4_selected = 0;
			TargetBoard.mee.rt4.SetActive(false);
			}
		
		}
	
	/// <summary>
	/// Shows the unlock popup for booster index 0 to 3. The index selects both the sprite from
	/// TargetBoard.mee.boosterSprites and the level from farm_levelSelection.UnlockBooster. The
	/// sprite target is found by the name powerup_i on each call, and GameObject.Find only finds
	/// active objects, so that object must be active.
	/// </summary>
	public  void showUnlockLevel(int boosterNo){
		Farm_shop.mee.ConformationPopUp_powerups.SetActive(true);
		iTween.PunchScale(Farm_shop.mee.ConformationPopUp_powerups, new Vector3(0.3f,0.4f,1), 0.6f);
		GameObject.Find("powerup_i").GetComponent<SpriteRenderer>().sprite = TargetBoard.mee.boosterSprites[boosterNo];
		Farm_shop.mee.PopUpText_powerups.GetComponent<TextMesh>().text = "Unlocks at Level "+ farm_levelSelection.UnlockBooster[boosterNo];
		
		// Registers the popup on the back stack so that CloseBoostersUnlockPopup can close it.
		AddBoostersUnlockPopup();
		}

	/// <summary>Puts the open confirmation popup on the back stack, so its OK button and the back key close it.</summary>
	public void AddBoostersUnlockPopup()
	{
		BackButton.Instance.Add(Farm_shop.mee.ConformationPopUp_powerups);
		BackButton.CloseCurrentPopupEvent += CloseBoostersUnlockPopup;
	}
	
	public void CloseBoostersUnlockPopup()
	{
		// Same guard as HidePanel: only the current popup closes, so this handler ignores close
		// events meant for other popups.
		if (BackButton.CurrentPopup != Farm_shop.mee.ConformationPopUp_powerups)
			return;
		Farm_shop.mee.ConformationPopUp_powerups.SetActive(false);
		SliderControlHorizontal.mee.gameObject.SetActive(true);
		
		BackButton.Instance.Remove();
		BackButton.CloseCurrentPopupEvent -= CloseBoostersUnlockPopup;
	}
	// Use this for initialization
	void Awake () {
		// Publishes the static instance and clears all four selection flags so none start chosen.
		// It also hides the panel until DisplayBooster or ShowPanel activates it.
		obj = this;
        StoreManager.isBooster1_selected = 0;
        StoreManager.isBooster2_selected = 0;
        StoreManager.isBooster3_selected = 0;
        StoreManager.isBooster4_selected = 0;
		gameObject.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
