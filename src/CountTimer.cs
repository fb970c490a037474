/*
 * Keeps the saved life count and its refill clock in PlayerPrefs and copies the count into
 * StoreManager.NoOfLives. DecreaseLive stamps RefillKey when a full stock drops, and Update turns
 * the time since that stamp into whole lives, moving the stamp forward only by what it paid out.
 * SetLives is the writer these paths share, and it also refreshes "lifes_txt" when that label is
 * in the scene.
 */
using System;
using UnityEngine;

/// <summary>
/// Lives: at most 5, kept under StoreManager.TotalLifes and in StoreManager.NoOfLives. A lost life
/// comes back every RefillSeconds, counted down on the lives page's "Timer" label; while
/// StoreManager.UNLIMITED_LIVES + "Limit" hours last, lives are unlimited.
/// </summary>
public class CountTimer : MonoBehaviour {

	public static CountTimer Instance;
	public const int MaxLives = 5;
	public static string RefillKey = "LifeRefillFrom";
	public int RefillSeconds = 1800;
	TextMesh timerTxt;

	void Awake () {
		Instance = this;
		DontDestroyOnLoad(gameObject);
		if (!PlayerPrefs.HasKey(StoreManager.TotalLifes))
			PlayerPrefs.SetInt(StoreManager.TotalLifes, MaxLives);
		StoreManager.NoOfLives = PlayerPrefs.GetInt(StoreManager.TotalLifes);
	}

	public static bool Unlimited {
		get {
			DateTime given;
			// A missing or unreadable stamp means not unlimited; "Limit" defaults to 24 hours.
			return DateTime.TryParse(PlayerPrefs.GetString(StoreManager.UNLIMITED_LIVES), out given)
				&& DateTime.Now < given.AddHours(PlayerPrefs.GetFloat("Limit", 24f));
		}
	}

	public void AddLives (int lives) {
		SetLives(Math.Min(MaxLives, PlayerPrefs.GetInt(StoreManager.TotalLifes) + lives));
	}

	public void DecreaseLive () {
		if (Unlimited)
			return;
		int lives = Math.Max(0, PlayerPrefs.GetInt(StoreManager.TotalLifes) - 1);
		// The clock starts only when a full stock drops, so lives lost during a refill keep the
		// earlier stamp.
		if (lives < MaxLives && PlayerPrefs.GetInt(StoreManager.TotalLifes) == MaxLives)
			PlayerPrefs.SetString(RefillKey, DateTime.Now.ToString("o"));
		SetLives(lives);
		// The delay is the seconds all missing lives take, e.g. 3 lives left gives (5 - 3) * 1800
		// = 3600.
		PushNotificator.ShowLocalNotification((MaxLives - lives) * RefillSeconds);
	}

	/// <summary>The menu's unlimited-lives popup, closed with the back key.</summary>
	static void ShowUnlimitedLives (farm_menu menu) {
		menu.ShowUnlimitedLivesPopup();
		BackButton.Instance.Add(menu.UnlimitedLivesPopup);
		// Declared first so the handler can unsubscribe itself once its popup closes.
		BackButton.CloseCurrentPopup close = null;
		close = () => {
			if (BackButton.CurrentPopup != menu.UnlimitedLivesPopup)
				return;
			menu.HideUnlimitedLivesPopup();
			BackButton.Instance.Remove();
			BackButton.CloseCurrentPopupEvent -= close;
		};
		BackButton.CloseCurrentPopupEvent += close;
	}

	void SetLives (int lives) {
		PlayerPrefs.SetInt(StoreManager.TotalLifes, lives);
		StoreManager.NoOfLives = lives;
		GameObject label = GameObject.Find("lifes_txt");
		if (label)
			label.GetComponent<TextMesh>().text = "L: " + lives;
	}

	void Update () {
		if (GameConfigs2015.mee && GameConfigs2015.mee.GotUnlimitedLives) {
			GameConfigs2015.mee.GotUnlimitedLives = false;
			PopUpNavigator.GiveUnlimitedLives();
			farm_menu menu = FindObjectOfType<farm_menu>();
			if (menu)
				ShowUnlimitedLives(menu);
		}
		int lives = StoreManager.NoOfLives = PlayerPrefs.GetInt(StoreManager.TotalLifes);
		if (!timerTxt) {
			GameObject timer = GameObject.Find("Timer");
			if (timer) timerTxt = timer.GetComponent<TextMesh>();
		}
		if (Unlimited && lives < MaxLives)
			SetLives(MaxLives);
		if (lives >= MaxLives) {
			if (timerTxt) timerTxt.text = "Full";
			return;
		}
		DateTime from;
		// RoundtripKind reads back the "o" stamps written here; without a readable stamp the clock
		// starts now.
		if (!DateTime.TryParse(PlayerPrefs.GetString(RefillKey), null, System.Globalization.DateTimeStyles.RoundtripKind, out from)) {
			from = DateTime.Now;
			PlayerPrefs.SetString(RefillKey, from.ToString("o"));
		}
		double waited = (DateTime.Now - from).TotalSeconds;
		int earned = (int)(waited / RefillSeconds);
		if (earned > 0) {
			// Example: 4000 s waited gives 2 lives, the stamp moves 3600 s, and 400 s carry over;
			// AddLives caps at 5.
			PlayerPrefs.SetString(RefillKey, from.AddSeconds(earned * RefillSeconds).ToString("o"));
			AddLives(earned);
		}
		// With 400 s carried, this shows 1800 - 400 = 1400 s as 23:20.
		if (timerTxt)
			timerTxt.text = TimeSpan.FromSeconds(RefillSeconds - waited % RefillSeconds).ToString(@"mm\:ss");
	}
}
