/*
 * A button that calls FBMainMenu.SendOrAcceptLives when clicked. Start stores its renderer, its
 * texture pair and its child TextMesh in statics, so SetTexture acts on whichever instance started
 * last.
 */
using UnityEngine;

public class LivesHandler : MonoBehaviour {
	public Texture AcceptTexture;
	
	
	public static Texture[] SendAcceptTexture;
	public static Renderer CurrentObj;
	private static TextMesh SendAcceptTextMesh;
	private static string[] sendAcceptText = new string[]{"SEND","ACCEPT"};
	void Start () {
		CurrentObj = transform.GetComponent<Renderer>();
		SendAcceptTexture = new Texture[]{GetComponent<Renderer>().material.mainTexture,AcceptTexture};
		SendAcceptTextMesh = this.gameObject.GetComponentInChildren<TextMesh>();
	}
	void OnMouseUpAsButton()
	{
		FindObjectOfType<FBMainMenu>().SendOrAcceptLives();
	}

	public static void SetTexture()
	{
		// ActiveRequestsList picks the label: 0 gives "SEND" and 1 gives "ACCEPT". Only the text
		// changes, not the texture. Calling this before any Start runs throws, because the
		// TextMesh is still null.
		SendAcceptTextMesh.text = sendAcceptText[FBMainMenu.ActiveRequestsList];
	}
}
