using UnityEngine;

/// <summary>
/// The saved music and sound switches (StoreManager.MusicOn / SoundOn); a missing key counts as on.
/// </summary>
public class SETTINGUTILS {

	public static bool music = true;
	public static bool sound = true;

	public static void GetSaved_MusicStatus() {
		music = PlayerPrefs.GetInt(StoreManager.MusicOn, 1) == 1;
	}

	public static void GetSaved_SoundStatus() {
		sound = PlayerPrefs.GetInt(StoreManager.SoundOn, 1) == 1;
	}
}
