/*
 * Closes a popup when its collider is clicked or when HidePopup is called, but only while the
 * back-button tracker reports that popup as current. A close plays the button sound at once, then
 * after 0.3 seconds slides the popup to y 30 over half a second, and at the end destroys the popup
 * only when it is a request popup.
 */
using UnityEngine;

public class ClosePopup : MonoBehaviour {
    public GameObject Popup;
    public GameObject ScrollCamera;
    public bool IsRequestPopup;
    public static ClosePopup Obj;
    private AudioSource MyAudioSource;

    void Awake()
    {
        // Each Awake overwrites this static, so with several instances Obj points at whichever
        // woke last.
        Obj = this;
    }

    void OnMouseDown()
    {
        HidePopup();
    }

    void callWait()
    {
        FBMainMenu.IsFBPopupOpened = false;
        ScrollCamera.SetActive(false);
        iTween.MoveTo(Popup, iTween.Hash("y", 30, "time", 0.5f, "oncomplete", "DestroyThis", "oncompletetarget", this.gameObject));
        BackButton.Instance.Remove();
        // Unsubscribing here means later CloseCurrentPopupEvent raises no longer reach this
        // HidePopup, so a closed popup cannot be closed twice through the back button.
        BackButton.CloseCurrentPopupEvent -= HidePopup;
    }

    public void HidePopup()
    {
        // Clicks on a popup that is not the current one are ignored, so neither the close nor the
        // sound happens.
        if (BackButton.CurrentPopup != Popup)
        {
            return;
        }
        Invoke("callWait", 0.3f);
        if (farm_levelSelection.GameFx_sound)
        {
            print("playing sound....." + GameManager.gamePaused);
            // The first sounded press adds the AudioSource; later presses reuse it.
            if (MyAudioSource == null)
                MyAudioSource = gameObject.AddComponent<AudioSource>();
            MyAudioSource.clip = AllGameSounds.mee.ButtonSound;
            MyAudioSource.Play();
        }
    }

    public void DestroyThis()
    {
        if (IsRequestPopup)
        {
            Destroy(Popup);
        }
    }
}
