/*
 * Shows FBMainMenu's pending request count on a badge and opens the request list when tapped. It
 * plays a button sound on the tap when game effects are on. Start fills the badge from the current
 * count and then asks FBMainMenu to refresh the requests.
 */
using UnityEngine;

public class FBMessageButton : MonoBehaviour {
	public TextMesh CounterTxt;
	private AudioSource MyAudioSource;
	void Start () {
		GotMessages();
		updateRequests();
	}
	private void updateRequests()
	{
		FBMainMenu.Instance.RefreshRequests();
	}
	public void GotMessages()
	{

		if(CounterTxt != null){
			// A count of zero or less clears the badge instead of showing "0".
			if(FBMainMenu.Instance.NoOfRequests <= 0)
			CounterTxt.text = string.Empty;
			else
				CounterTxt.text = FBMainMenu.Instance.NoOfRequests.ToString();
		}
	}
	void OnMouseDown(){

		Debug.Log("Fb messages clicked");
		if ( FBMainMenu.IsFBPopupOpened == true)
			return;
		if(farm_levelSelection.GameFx_sound){
			
			// The AudioSource is added on the first click and reused on later clicks.
			if (MyAudioSource == null)
				MyAudioSource =  this.gameObject.AddComponent<AudioSource>();
			
			MyAudioSource.clip = AllGameSounds.mee.ButtonSound;
			
			
			
			
			MyAudioSource.Play();

		}
		FBMainMenu.Instance.ShowRequests();
	
	}

	void OnDestroy()
	{

	}
}
