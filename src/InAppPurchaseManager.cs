/*
 * Sets up Google Play billing and grants the rewards for consumed purchases. Start initialises
 * billing, subscribes the handlers and queries the SKU list half a second later. A successful
 * query stores the SKU info, caches each price in PlayerPrefs under its product id and consumes
 * any purchase still owned. A successful purchase is consumed right away. Rewards are granted only
 * in the consume-succeeded handler, so owned items found by a query are credited the same way as
 * new purchases.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {

	public static List<GoogleSkuInfo> storeProducts;


	/// <summary>
	/// Rewards are matched by array index in consumePurchaseSucceededEvent, so reordering this list
	/// changes which pack grants what. Indexes 0 to 5 give coins and index 6 gives gems.
	/// </summary>
	public static string[] allSkus = new string[]{
		"com.calvivia.farmparadise.stack","com.calvivia.farmparadise.jar","com.calvivia.farmparadise.basket","com.calvivia.farmparadise.cart","com.calvivia.farmparadise.chest","com.calvivia.farmparadise.wagon"
		,"com.calvivia.farmparadise.gems"
	};

	// Use this for initialization
	void Start () {

		string key ="your public key from the Android developer portal here";
		
		key="YOUR_GOOGLE_PLAY_LICENSE_KEY";
		
		GoogleIAB.init( key ); 
		
		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		print("Storelog initialize the store");
		
		// CallQuery is invoked by its name as a string, so renaming the method breaks the delayed
		// query.
		Invoke("CallQuery",0.5f);
	}
	
	void CallQuery()
	{
		GoogleIAB.queryInventory( allSkus );
	}

	void billingSupportedEvent()
	{
		print( "Storelog billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		print( "Storelog billingNotSupportedEvent: " + error );
	}
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		print( "Storelog purchased Item=" + purchase.productId );
		// Consuming the product makes it buyable again and triggers the reward handler. Nothing is
		// credited at this point.
		GoogleIAB.consumeProduct( purchase.productId );
		InitializeParseUser.storeAnlyticsData("paidS");
	}
	
	
	void purchaseFailedEvent( string error, int response )
	{
		print( "purchaseFailedEvent: " + error + ", response: " + response );
		// The response code is appended to the analytics tag, so a response of 7 is logged as
		// "paidF7".
		InitializeParseUser.storeAnlyticsData("paidF"+response);
		// Re-querying after a failure lets the query handler consume and credit anything the store
		// still reports as owned.
		GoogleIAB.queryInventory( allSkus );
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
	}
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		// storeProducts stays null until the first successful query.
		storeProducts = skus;
		
		Debug.Log( string.Format("queryInventorySucceededEvent.=="));
	
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		foreach(GooglePurchase ownedPurchase in purchases){
		
			print ("Storelog found owned Item Warning..###" + ownedPurchase.productId);
			GoogleIAB.consumeProduct( ownedPurchase.productId );
		
		}
		foreach(GoogleSkuInfo skuInfo in skus){
			
			print ("Storelog found items and price =" + skuInfo.price);
			// Other code can read a localised price string from PlayerPrefs using the product id
			// as the key.
			PlayerPrefs.SetString(skuInfo.productId,skuInfo.price);
	
	}
	}
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		print ("Storelog mycoins before=" + StoreManager.SHOWCOINS());
		Debug.Log("consumePurchaseSucceededEvent: " + purchase.productId);
		// Every pack also sets NoAdsDone. Index 4 additionally gives unlimited lives. An unknown
		// product id grants nothing but still logs "Pconsumed".
		if(purchase.productId==allSkus[0]){
			StoreManager.AddCoins(25);
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		
		else if(purchase.productId==allSkus[1]){
			StoreManager.AddCoins(135);
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		else if(purchase.productId==allSkus[2]){
			StoreManager.AddCoins(275);
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		else if(purchase.productId==allSkus[3]){
			StoreManager.AddCoins(575);
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		else if(purchase.productId==allSkus[4]){
			StoreManager.AddCoins(1475);
			PopUpNavigator.GiveUnlimitedLives();
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		else if(purchase.productId==allSkus[5]){
			StoreManager.AddCoins(3125);
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		else if(purchase.productId==allSkus[6]){
			StoreManager.AddGems(1000);
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		}
		InitializeParseUser.storeAnlyticsData("Pconsumed");
		print ("Storelog mycoins after purchase=" + StoreManager.SHOWCOINS());
	}
	
		
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}

}
