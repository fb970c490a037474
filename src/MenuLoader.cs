using UnityEngine;

public class MenuLoader : MonoBehaviour {

	public GameObject Loader_bg;

	// Use this for initialization
	void Start () {
		print ("inloaderr ");
	}
	
	// Update is called once per frame
	void Update () {


		 if (Loader_bg.transform.localScale.x >= 1)
						Application.LoadLevel ("farm_menu");
						else
						Loader_bg.transform.localScale = new Vector3 (Loader_bg.transform.localScale.x + 0.003f, 1, 1);
				}
			
}
