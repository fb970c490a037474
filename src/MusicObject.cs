/*
 * Mutes or unmutes every assigned music AudioSource according to farm_levelSelection.GameFx_music;
 * Awake only mutes, so checkAudio must be called to bring the volume back to 1.
 */
using UnityEngine;

public class MusicObject : MonoBehaviour {

	public AudioSource[] MusicTrack ;
	public static MusicObject mee;
	
	void Awake(){
		if (farm_levelSelection.GameFx_music == false) {
					for (int i=0; i<MusicTrack.Length; i++) {
						MusicTrack [i].volume = 0;
					}
		}
	
				
	}

	public void checkAudio(){
		
				
		if (farm_levelSelection.GameFx_music == false) {
			for (int i=0; i<MusicTrack.Length; i++) {
				MusicTrack [i].volume = 0;
			}
		}
		
		else {
			for (int i=0; i<MusicTrack.Length; i++) {
				MusicTrack [i].volume = 1;
			}
		}
	
		
	}
}
