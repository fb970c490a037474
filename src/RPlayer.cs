/*
 * Central audio player with one music source and four effect sources, each effect source fed by
 * index from its own clip array. Awake publishes the instance in the static obj, reads the saved
 * music and sound settings through SETTINGUTILS into the two mute flags, and starts background
 * music when PlayMusicDefault is set. The Enable and Disable methods flip a mute flag and the
 * enabled state of the matching sources. The Play methods check that flag before playing.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour {
	public AudioSource
		MUSICSOURCE,
		SOUNDSOURCE,
		SOURCE3,
		SOURCE4,
		SOURCE5;

	public AudioClip
		bg_music_clip;

    public AudioClip[]
		soundclips = new AudioClip[0],
		source3clips = new AudioClip[0],
	    source4clips = new AudioClip[0],
		source5clips = new AudioClip[0];

	public bool
		ismutemusic,
	    ismutesound;

	public static RPlayer obj;
	public bool PlayMusicDefault = true;
	public bool PlayMusicLoop = true;

	void Awake(){
		obj = this;

		SETTINGUTILS.GetSaved_MusicStatus();
		ismutemusic = !SETTINGUTILS.music;
		SETTINGUTILS.GetSaved_SoundStatus();
		ismutesound = !SETTINGUTILS.sound;
		if (PlayMusicDefault) {
			PlayBgM (PlayMusicLoop);
		}
	}

	public void EnableSounds() {
		ismutesound = false;
		SOUNDSOURCE.enabled = true;
		SOURCE3.enabled = true;
		SOURCE4.enabled = true;
		SOURCE5.enabled = true;
	}
	public void DisableSounds() {
		ismutesound = true;
		SOUNDSOURCE.enabled = false;
		SOURCE3.enabled = false;
		SOURCE4.enabled = false;
		SOURCE5.enabled = false;
	}
	public void EnableMusic() {
		MUSICSOURCE.enabled = true;
		ismutemusic = false;
		PlayBgM (true);
		print ("hi hihihhih");
	}
	public void DisableMusic() {
		ismutemusic = true;
		MUSICSOURCE.enabled = false;
	}
	public void PlayBgM(bool sloop) {
		print (ismutemusic + "=====ismutemusic");
		if (!ismutemusic) {
			MUSICSOURCE.clip = bg_music_clip;
			MUSICSOURCE.loop = sloop;
			MUSICSOURCE.GetComponent<AudioSource> ().Play ();
		}
	}
	public void StopBgM() {
		if (!ismutemusic) {
			MUSICSOURCE.Stop ();
		}
	}
	/// <summary>
	/// delayy goes to AudioSource.Play(ulong), which counts the delay in samples at 44.1 kHz, so
	/// 1000 is about 23 ms.
	/// </summary>
	public void PlayClip(int clipindex,ulong delayy) {
		// An index at or past the array end is logged and ignored.
		if (clipindex >= soundclips.Length) {
			Debug.Log ("NOT ENOUGH CLIPS IN ARRAY..");
			return;
		}
		if (!ismutesound) {
			SOUNDSOURCE.clip = soundclips [clipindex ];
			SOUNDSOURCE.Play (delayy);
		}
    }
		
	public void PlaySource3Clip(int clipindex,ulong delayy) {
		if (clipindex >= source3clips.Length) {
			Debug.Log ("NOT ENOUGH CLIPS IN ARRAY..");
			return;
		}
		if (!ismutesound) {
			SOURCE3.clip = source3clips [clipindex ];
			SOURCE3.Play (delayy);
		}
	}
	
	public void PlaySource4Clip(int clipindex,ulong delayy) {
		if (clipindex >= source4clips.Length) {
			Debug.Log ("NOT ENOUGH CLIPS IN ARRAY..");
			return;
		}
		// SOURCE4 never interrupts a clip it is already playing; the new request is dropped.
		if (!ismutesound && !SOURCE4.isPlaying) {
			SOURCE4.clip = source4clips [clipindex ];
			SOURCE4.Play (delayy);
		}
	}


	public void PlaySource5Clip(int clipindex,ulong delayy) {
		// An index equal to the length passes this check but is filtered out at the inner check
		// below, so it is ignored without a log.
		if (clipindex > source5clips.Length) {
			Debug.Log ("NOT ENOUGH CLIPS IN ARRAY..");
			return;
		}
	if (!ismutesound) {
			if (clipindex < source5clips.Length) {
				SOURCE5.clip = source5clips [clipindex ];
				SOURCE5.Play (delayy);
			}
		}
	}

}
