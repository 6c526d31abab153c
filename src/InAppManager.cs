/*
 * Wraps the Android in-app billing plugin for three products whose SKUs unlock level packs 3, 4
 * and 5. init registers the products, subscribes static handlers and opens the store. The
 * connection handler then requests product details, and the retrieval handler sets isInited on
 * success. Successful purchase and consume events both map the SKU to an unlockPack flag in
 * ObscuredPrefs, while failures show an Android dialog.
 */
using UnityEngine;

using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
public class InAppManager : MonoBehaviour
{
	/// <summary>
	/// SKU strings; each one maps to a single unlockPack key in both processing switches.
	/// </summary>
	public const string level7 =  "level7";
	public const string level8 =  "level8";
	public const string level9 =  "level9";
	
	static Dictionary<string, int>  lg;
	static Dictionary<string, int>  lh;
	
	static bool  _isInited = false;
	
	/// <summary>
	/// Every call adds another subscription for the purchase and consume handlers, so it should run
	/// only once before purchase or consume.
	/// </summary>
	public static void init() {
		
		
		SA_Singleton <AndroidInAppPurchaseManager>.instance.AddProduct(level7);
		SA_Singleton <AndroidInAppPurchaseManager>.instance.AddProduct(level8);
		SA_Singleton <AndroidInAppPurchaseManager>.instance.AddProduct(level9);
		
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
		
		
		SA_Singleton <AndroidInAppPurchaseManager>.instance.loadStore("YOUR_BASE64_LICENSE_PUBLIC_KEY");
	}
	
	/// <summary>
	/// One-shot: it unsubscribes itself, and only on a successful connection does it request
	/// product details and listen for their arrival.
	/// </summary>
	private static void OnBillingConnected(BillingResult result) {
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		
		if(result.isSuccess) {
			//Store connection is Successful. Next we loading product and customer purchasing details
			SA_Singleton <AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
		}
		
		Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
	}
	
	/// <summary>
	/// True only after product retrieval has succeeded; InAppScripts checks it before buying.
	/// </summary>
	public static bool isInited {
		get {
			return _isInited;
		}
	}
	
	public static void purchase(string  SKU) {
		SA_Singleton <AndroidInAppPurchaseManager>.instance.purchase(SKU);
	}
	
	public static void consume(string  SKU) {
		SA_Singleton <AndroidInAppPurchaseManager>.instance.consume(SKU);
	}
	
	
	
	/// <summary>
	/// Also one-shot; success marks the manager ready and logs each product's title and raw JSON,
	/// while failure shows the response in a dialog and leaves isInited false.
	/// </summary>
	private static void OnRetrieveProductsFinised(BillingResult result) {
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		
		if(result.isSuccess) {
			
			//Store is initiated. All products and customer purchases are loaded.
			//Lets just show product names by iterating through inventory products.
			
			
			_isInited = true;
			
			Debug.Log("Loaded products names");
			
			foreach(GoogleProductTemplate item in SA_Singleton <AndroidInAppPurchaseManager>.instance.inventory.products) {
				Debug.Log(item.title);
				Debug.Log(item.originalJson);	
			}
		} else {
			AndroidMessage.Create("Connection Responce", result.response.ToString() + " " + result.message);			
		}
		
		Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
	}
	
	
	
	private static void OnProductConsumed(BillingResult result) {
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);	
		} else {
			AndroidMessage.Create("Product Cousume Failed", result.response.ToString() + " " + result.message);
		}
	}
	/// <summary>
	/// level7 sets unlockPack3, level8 sets unlockPack4 and level9 sets unlockPack5; any other SKU
	/// changes nothing.
	/// </summary>
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		switch (purchase.SKU) {
			case level7:
				ObscuredPrefs.SetInt("unlockPack3", 1);
                break;
			case level8:
				ObscuredPrefs.SetInt("unlockPack4", 1);
                break;
			case level9:
			ObscuredPrefs.SetInt("unlockPack5", 1);
                break;
		}
	}
	private static void OnProductPurchased(BillingResult result) {
		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		} else {
			AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " + result.message);
		}
		
		Debug.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
		Debug.Log(result.purchase.originalJson);
	}
	
	/// <summary>
	/// Uses the same mapping as OnProcessingConsumeProduct, so a purchase unlocks the pack without
	/// waiting for a consume.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		switch (purchase.SKU) {
			case level7:
			ObscuredPrefs.SetInt("unlockPack3", 1);
                break;
			case level8:
			ObscuredPrefs.SetInt("unlockPack4", 1);
                break;
			case level9:
			ObscuredPrefs.SetInt("unlockPack5", 1);
                break;
		}
	}
}
