using UnityEngine;

public class Closeit : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// OnMouseDown needs a collider on this object.
	/// </summary>
	void OnMouseDown()
	{
		transform.parent.gameObject.SetActive(false);
		// Restores the page name that CamScroller checks before allowing drags.
		Farm_shop.PageNameis = "LevelSelction";
		print("closeeeeee"+transform.parent.name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
