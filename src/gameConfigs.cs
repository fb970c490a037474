using UnityEngine;

/// <summary>
/// Game-wide switches and the bridge to the phone: the Android toast (logged here), the ads shown
/// at the pages, the rating dialog and the promo code dialog.
/// </summary>
public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	public const bool ForMobile = true;
	public static bool ismoreGamesShowing;
	public static bool inFailPage;
	public static string NoAdsDone = "NoAdsDone";
	public const int MENU_page = 0, OTHER_page = 1, INGAME_page = 2, LEVELCOMPLETE_page = 3, LEVELFAIL_page = 4;
	public static float LcAdDelay = 1.5f;
	public static float LfAdDelay = 1f;
	string promoCode, promoMessage;

	void Awake () {
		mee = this;
		DontDestroyOnLoad(gameObject);
	}

	public void jarToast (string message) {
		Debug.Log("[toast] " + message);
	}

	/// <summary>Shows the page's ad, unless ads were bought away.</summary>
	public void runActions (int page, int level) {
		if (PlayerPrefs.GetString(NoAdsDone) == "true")
			return;
		CBMessages cb = GetComponent<CBMessages>();
		if (cb)
			cb.showInterstitial();
	}

	/// <summary>The phone's rating dialog.</summary>
	public void showratingpop () {
		Debug.Log("[dialog] Enjoying the farm? Rate us 5 stars!");
	}

	/// <summary>Opens the phone's text dialog; its answer comes back to promoCodeEntered.</summary>
	public void usePromoCode (string message, string code) {
		promoMessage = message;
		promoCode = code;
		Debug.Log("[dialog] " + message);
	}

	/// <summary>The dialog's answer: the right code gives 275 coins, once.</summary>
	public void promoCodeEntered (string entered) {
		if (promoCode == null)
			return;
		if (PlayerPrefs.GetInt("Promo_" + promoCode) == 1)
			jarToast("Promo code already used");
		else if (entered.Trim().ToUpper() != promoCode)
			jarToast("Invalid promo code");
		else {
			PlayerPrefs.SetInt("Promo_" + promoCode, 1);
			StoreManager.AddCoins(275);
		}
		promoCode = null;
	}
}
