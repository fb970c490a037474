/*
 * Routes named game events to one persistent object and turns them into label and saved-data
 * updates. Awake keeps the object across scene loads and stores it in a static field.
 * sendEventTypeOf then uses Unity's SendMessage to call the public method whose name equals the
 * event string, so Awake must run before any event is sent. The coin handler redraws the coin
 * label from PlayerPrefs, and the power-up handler copies one ExtraPack.powerPacks count into a
 * label and into PlayerPrefs.
 */
using UnityEngine;

public class ListenerClass : MonoBehaviour {

	static GameObject mygobj;
	
	void Awake(){
		
		DontDestroyOnLoad (this.gameObject);
		mygobj = this.gameObject;
		// Shows the saved coin total at once; PlayerPrefs.GetInt returns 0 for a key never saved,
		// so a new player sees 0.
		GameObject.Find ("messageTxt").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt(StoreManager.KEY_COINS).ToString();
	}

	/// <summary>
	/// eventtype must equal a method name here, such as the M3MEvents strings; paramsExtra becomes
	/// that method's argument, a bool for buy-status handlers or a product id for
	/// powerupbuystatusfun.
	/// </summary>
	public static void sendEventTypeOf(string eventtype , object paramsExtra = null){
		mygobj.SendMessage (eventtype, paramsExtra);

	}

	public void coinsupdatedfun(  ) {
		print ("***M3MEvent Fired coinsupdatedfun =" + PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		GameObject.Find ("messageTxt").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt(StoreManager.KEY_COINS).ToString();

	}

	public void gemsupdatedfun(  ) {
		print ("***M3MEvent Fired coinsupdatedfun =" + PlayerPrefs.GetInt(StoreManager.KEY_COINS));

	}
	
	public void movesbuystatusfun(  bool status) {
		print("***M3MEvent Fired movesbuystatusfun =" + status);
	
	}
	
	
	public void timebuystatusfun(  bool status) {
		print("***M3MEvent Fired timebuystatusfun =" + status);
		
	}
	
	
	public void lifebuystatusfun( bool status) {
		print("***M3MEvent Fired lifebuystatusfun =" + status);
		
	}
	
	
	public void boosterbuystatusfun( bool status) {
		print("***M3MEvent Fired boosterbuystatusfun =" + status);
		
	}
	
	public void powerupbuystatusfun(string product_Id){
		print("***M3MEvent Fired powerupbuystatusfun =" + product_Id);
		// Power-up labels belong to the booster panel, so without it the handler returns before
		// touching labels or PlayerPrefs.
		if(GameObject.Find ("BoosterPanel")==null){
			print("No Booster Panel in the Scene..");
			return;
		}

		// Each product id maps to one slot, used both in ExtraPack.powerPacks and as the
		// StoreManager.powerUpsCount key; ROCKET_H uses slot 2, for example, and the slot order
		// differs from the order of these checks.
		if (product_Id == StoreManager.LOLYPOP) {
			GameObject.Find ("lolypoptxt").GetComponent<TextMesh> ().text = ExtraPack.powerPacks [0].ToString ();
			PlayerPrefs.SetInt (StoreManager.powerUpsCount [0], ExtraPack.powerPacks [0]);
		}
		if (product_Id == StoreManager.MAGICBALL) {
			GameObject.Find ("magicsticktxt").GetComponent<TextMesh> ().text = ExtraPack.powerPacks [3].ToString ();
			PlayerPrefs.SetInt (StoreManager.powerUpsCount [3], ExtraPack.powerPacks [3]);
		}
		if (product_Id == StoreManager.ROCKET_H) {
		print("rocket horizontal " + ExtraPack.powerPacks [2]);
			GameObject.Find ("chocoRocketHtxt").GetComponent<TextMesh> ().text = ExtraPack.powerPacks [2].ToString ();
			PlayerPrefs.SetInt (StoreManager.powerUpsCount [2], ExtraPack.powerPacks [2]);

		}
		if (product_Id == StoreManager.ROCKET_V) {
			GameObject.Find ("chocoRocketVtxt").GetComponent<TextMesh> ().text = ExtraPack.powerPacks [4].ToString ();
			PlayerPrefs.SetInt (StoreManager.powerUpsCount [4], ExtraPack.powerPacks [4]);
		}
		if (product_Id == StoreManager.CHOCO_PLUS_PWR) {
			GameObject.Find ("chocoplustxt").GetComponent<TextMesh> ().text = ExtraPack.powerPacks [5].ToString ();
			PlayerPrefs.SetInt (StoreManager.powerUpsCount [5], ExtraPack.powerPacks [5]);
		}
		if (product_Id == StoreManager.FREESWITCH) {
			GameObject.Find ("freeSwitchbtxt").GetComponent<TextMesh> ().text = ExtraPack.powerPacks [1].ToString ();
			PlayerPrefs.SetInt (StoreManager.powerUpsCount [1], ExtraPack.powerPacks [1]);
		}
		if (product_Id == StoreManager.CHOCOGRID) {
			GameObject.Find ("chocogridtxt").GetComponent<TextMesh> ().text = ExtraPack.powerPacks [7].ToString ();
			PlayerPrefs.SetInt (StoreManager.powerUpsCount [7], ExtraPack.powerPacks [7]);
		}
		if (product_Id == StoreManager.COLORCHANGER) {
			GameObject.Find ("colorchangertxt").GetComponent<TextMesh> ().text = ExtraPack.powerPacks [6].ToString ();
			PlayerPrefs.SetInt (StoreManager.powerUpsCount [6], ExtraPack.powerPacks [6]);
		}
	}
	
	
	
	
}
