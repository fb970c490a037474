using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level map's popups ("All_Popups"): coin shop, settings, about, more games, lives, help,
/// the daily challenge, the garden power-up shop and the collections.
/// </summary>
public class Farm_shop : MonoBehaviour {

	public static Farm_shop mee;
	/// <summary>The page in front; map scrolling needs "LevelSelction".</summary>
	public static string PageNameis {
		get { return pageName; }
		set { if (value != pageName) pageBefore = pageName; pageName = value; }
	}
	static string pageName = "LevelSelction", pageBefore = "LevelSelction";
	/// <summary>The names of the pages beneath those opened here, given back when they close.</summary>
	readonly Stack<string> pagesBeneath = new Stack<string>();
	/// <summary>Per power-up: the level that unlocks it in game, and its gem price in the garden.</summary>
	public static int[] PowerUp_cost = { 9, 20, 11, 14, 12, 10, 15, 13 };
	public static int[] PowerUp_Coins_cost = { 50, 111, 75, 111, 100, 111, 111, 111 };
	/// <summary>Items of a collection that make one gem.</summary>
	public static string Targettoreach = "100";
	public static int SendLives_task;
	public static int gardenNotifyCounter;
	/// <summary>Coins to claim a collection before it is full.</summary>
	public static int EarlyClaimCost = 100;

	public GameObject BuyCoinsPage, SettingsPage, AboutPage, MoregamesPage;
	public GameObject ConformationPopUp_Buylifes, ConformationPopUp_powerups, ConformationPopUp, PopUpText, PopUpText_powerups;
	public GameObject AutoTrans_obj, DailyChallenge_btn, Inventory_btn, Help_holder, Help_Board, help_okbtn, lcPointer;
	public GameObject[] help_itemsNewuser;
	public GameObject dailyChallengeHolder, Daily_challenge_bg, dailychallenge_notify_num;
	public TextMesh dailyTaskTxt, dailyRewardTxt;
	public GameObject Shop_collections_bg, garden_powerups_bg, facebook_Lock, PopupNeww, PopupNeww2, PowerShop_btn;
	public GameObject[] PowerUp_claim_btns, powerupCost_status, AvailablePower_count, StatusTexts, farmHelpBg;
	public GameObject Garden_notify_num, Help_popUp, Info_popUp;
	public Material lockmaterial;
	public Sprite[] powerupSprites;

	void Awake () {
		mee = this;
		LcontrollerNew.isChallengemode = false;
		SendLives_task = PlayerPrefs.GetInt(StoreManager.LifesTask);
	}

	void Start () {
		if (!PlayerPrefs.HasKey(StoreManager.Daily_challenege_taskNumber))
			AssignNewChallenge();
		ShowNotiferCollection();
		ShowNotiferGardenCollection();
	}

	void Open (GameObject page, string name, BackButton.CloseCurrentPopup close) {
		pagesBeneath.Push(PageNameis == name ? pageBefore : PageNameis);
		PageNameis = name;
		page.SetActive(true);
		BackButton.Instance.Add(page);
		BackButton.CloseCurrentPopupEvent += close;
	}

	bool Close (GameObject page, BackButton.CloseCurrentPopup close) {
		if (BackButton.CurrentPopup != page)
			return false;
		page.SetActive(false);
		PageNameis = pagesBeneath.Count > 0 ? pagesBeneath.Pop() : "LevelSelction";
		BackButton.Instance.Remove();
		BackButton.CloseCurrentPopupEvent -= close;
		return true;
	}

	public void OpenStore () {
		if (BackButton.CurrentPopup == BuyCoinsPage)
			return;
		Open(BuyCoinsPage, "BuyCoins", CloseStore);
		BuyCoinsPage.GetComponent<BuyCoins>().BuyCoinstrips();
	}

	public void CloseStore () {
		if (Close(BuyCoinsPage, CloseStore))
			checkAllClearly();
	}

	public void OpenSettingsPage () { Open(SettingsPage, "settings_page", CloseSettingsPage); }
	public void CloseSettingsPage () { Close(SettingsPage, CloseSettingsPage); }

	public void OpenAboutPage () { Open(AboutPage, "credits_page", CloseAboutPage); }
	public void CloseAboutPage () { Close(AboutPage, CloseAboutPage); }

	/// <summary>Closed by its download_close button.</summary>
	public void OpenMoregamesPage () {
		PageNameis = "MoreGames";
		MoregamesPage.SetActive(true);
	}

	/// <summary>The daily-challenge map.</summary>
	public void openDailyChallenge () {
		LcontrollerNew.isChallengemode = true;
		Open(dailyChallengeHolder, "DailyChallengeMap", closeDailyChallenge);
	}

	public void closeDailyChallenge () {
		if (Close(dailyChallengeHolder, closeDailyChallenge))
			LcontrollerNew.isChallengemode = false;
	}

	/// <summary>A new daily task, with its progress from zero.</summary>
	public void AssignNewChallenge () {
		int task = Random.Range(0, DailyChallenge_timer.objectives_String.Length);
		PlayerPrefs.SetInt(StoreManager.Daily_challenege_taskNumber, task);
		PlayerPrefs.SetInt(StoreManager.reward_DC[task], 0);
		PlayerPrefs.SetInt(StoreManager.Daily_challenege, 1);
		SendLives_task = 0;
		PlayerPrefs.SetInt(StoreManager.LifesTask, 0);
		VisualizeThings_dailyChallenges();
	}

	public void VisualizeThings_dailyChallenges () {
		int task = PlayerPrefs.GetInt(StoreManager.Daily_challenege_taskNumber);
		dailyTaskTxt.text = DailyChallenge_timer.objectives_String[task];
		dailyRewardTxt.text = DailyChallenge_timer.reward_String[task];
		dailychallenge_notify_num.SetActive(PlayerPrefs.GetInt(StoreManager.Daily_challenege) <= 1);
	}

	/// <summary>A collection's gems: one per Targettoreach items, at least one.</summary>
	public void GiveGems (int index) {
		float items = float.Parse(PlayerPrefs.GetString(StoreManager.FarmTargets[index], "0"));
		StoreManager.AddGems(System.Math.Max(1, Mathf.RoundToInt(items / int.Parse(Targettoreach))));
		PlayerPrefs.SetString(StoreManager.FarmTargets[index], "0");
		ConformationPopUp.SetActive(false);
		ShowNotiferGardenCollection();
		ShowNotiferCollection();
	}

	/// <summary>Unlocks a garden power-up for its gem price.</summary>
	public void TakeGems (int index) {
		StoreManager.SaveGems(PlayerPrefs.GetInt(StoreManager.TotalGems) - PowerUp_cost[index]);
		PlayerPrefs.SetInt(StoreManager.powerUpsLocked[index], 1);
		GameObject gems = GameObject.Find("gems_txt");
		if (gems) gems.GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt(StoreManager.TotalGems);
		ShowNotiferCollection();
	}

	/// <summary>Garden labels: gem price while locked, coin price once open, and how many power-ups the gems can unlock.</summary>
	public void ShowNotiferCollection () {
		gardenNotifyCounter = 0;
		for (int i = 0; i < powerupCost_status.Length; i++) {
			bool locked = PlayerPrefs.GetInt(StoreManager.powerUpsLocked[i]) == 0;
			powerupCost_status[i].GetComponent<TextMesh>().text = "  " + (locked ? PowerUp_cost[i] : PowerUp_Coins_cost[i]);
			AvailablePower_count[i].GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt(StoreManager.powerUpsCount[i]);
			if (locked && PlayerPrefs.GetInt(StoreManager.TotalGems) >= PowerUp_cost[i])
				gardenNotifyCounter++;
		}
		Garden_notify_num.GetComponent<TextMesh>().text = "" + gardenNotifyCounter;
		Garden_notify_num.SetActive(gardenNotifyCounter > 0);
	}

	/// <summary>Collection labels: " Claim" once full, else the coins to claim now.</summary>
	public void ShowNotiferGardenCollection () {
		for (int i = 0; i < StatusTexts.Length; i++) {
			if (!PlayerPrefs.HasKey(StoreManager.FarmTargets[i]))
				PlayerPrefs.SetString(StoreManager.FarmTargets[i], "0");
			float items = float.Parse(PlayerPrefs.GetString(StoreManager.FarmTargets[i]));
			StatusTexts[i].GetComponent<TextMesh>().text = items >= int.Parse(Targettoreach) ? " Claim" : "  " + EarlyClaimCost;
		}
	}

	public void checkAllClearly () {
		GameObject coins = GameObject.Find("coins_txt");
		if (coins) coins.GetComponent<TextMesh>().text = "" + PlayerPrefs.GetInt(StoreManager.KEY_COINS);
		ShowNotiferCollection();
	}
}
