using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the open popups in a stack. The device back key (Escape) raises CloseCurrentPopupEvent
/// for the top popup; each handler checks CurrentPopup so only its owner closes. With no popup
/// open it asks ExitU5 for the exit board.
/// </summary>
public class BackButton : MonoBehaviour {

	public delegate void CloseCurrentPopup();
	public static event CloseCurrentPopup CloseCurrentPopupEvent;
	public static BackButton Instance;
	public static GameObject CurrentPopup;
	List<GameObject> popups = new List<GameObject>();

	void Awake () {
		Instance = this;
		CurrentPopup = null;
	}

	public void Add(GameObject popup) {
		popups.Add(popup);
		CurrentPopup = popup;
	}

	public void Remove() {
		if (popups.Count > 0)
			popups.RemoveAt(popups.Count - 1);
		CurrentPopup = popups.Count > 0 ? popups[popups.Count - 1] : null;
	}

	void Update () {
		if (!Input.GetKeyDown(KeyCode.Escape))
			return;
		if (CurrentPopup != null && CloseCurrentPopupEvent != null)
			CloseCurrentPopupEvent();
		else if (ExitU5.obj)
			ExitU5.obj.showNewExitU5();
	}
}
