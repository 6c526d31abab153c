// Stand-in for the Android native plug-in (a billing service and the native dialogs, not rebuilt).
// Billing answers on the next frame: the store connects and lists the added products, every purchase
// is answered unpaid and every consume "not owned". Only a caller of the public static Actions (a test)
// can raise a paid result. Dialogs print to standard output; the player's `rate` command answers the
// rate popup.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> where T : MonoBehaviour, new()
{
    /// <summary>The live T, else a new object with T that is kept across scene loads.</summary>
    public static T instance
    {
        get
        {
            T found = UnityEngine.Object.FindObjectOfType<T>();
            if (found != null) return found;
            GameObject owner = new GameObject(typeof(T).Name);
            UnityEngine.Object.DontDestroyOnLoad(owner);
            return owner.AddComponent<T>();
        }
    }
}

public class BillingResult
{
    public int response;
    public string message;
    public GooglePurchaseTemplate purchase;
    public bool isSuccess { get { return response == 0; } }

    public BillingResult(int response, string message, string SKU = null)
    {
        this.response = response;
        this.message = message;
        purchase = new GooglePurchaseTemplate { SKU = SKU };
    }
}

public class GoogleProductTemplate
{
    public string SKU, title, originalJson;
}

public class GooglePurchaseTemplate
{
    public string SKU, originalJson = "";
}

public class AndroidInventory
{
    public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();

    /// <summary>The stand-in sells nothing, so nothing is ever owned.</summary>
    public bool IsProductPurchased(string SKU) { return false; }
}

public class AndroidInAppPurchaseManager : MonoBehaviour
{
    public static Action<BillingResult> ActionBillingSetupFinished, ActionRetrieveProducsFinished, ActionProductPurchased, ActionProductConsumed;
    public AndroidInventory inventory = new AndroidInventory();

    /// <summary>A new manager (one a start of the player) starts with no listeners.</summary>
    public AndroidInAppPurchaseManager()
    {
        ActionBillingSetupFinished = ActionRetrieveProducsFinished = ActionProductPurchased = ActionProductConsumed = delegate { };
    }

    public void AddProduct(string SKU) { inventory.products.Add(new GoogleProductTemplate { SKU = SKU, title = SKU, originalJson = "{\"productId\":\"" + SKU + "\"}" }); }
    public void loadStore(string base64EncodedPublicKey) { Answer(() => ActionBillingSetupFinished(new BillingResult(0, "store connected"))); }
    public void retrieveProducDetails() { Answer(() => ActionRetrieveProducsFinished(new BillingResult(0, inventory.products.Count + " products"))); }
    public void purchase(string SKU) { Answer(() => ActionProductPurchased(new BillingResult(1, "unpaid", SKU))); }
    public void consume(string SKU) { Answer(() => ActionProductConsumed(new BillingResult(8, "not owned", SKU))); }

    void Answer(Action answer) { StartCoroutine(NextFrame(answer)); }

    IEnumerator NextFrame(Action answer)
    {
        yield return null;
        answer();
    }
}

public class AndroidMessage
{
    public static void Create(string title, string message) { Debug.Log(title + ": " + message); }
}

public enum AndroidDialogResult { RATED, REMIND, DECLINED }

public class AndroidRateUsPopUp : MonoBehaviour
{
    public Action<AndroidDialogResult> ActionComplete = delegate { };

    public static AndroidRateUsPopUp Create(string title, string message, string url)
    {
        Debug.Log(title + ": " + message);
        return new GameObject("AndroidRateUsPopUp").AddComponent<AndroidRateUsPopUp>();
    }

    /// <summary>The player's answer: the popup closes and reports it.</summary>
    public void Answer(AndroidDialogResult result)
    {
        Destroy(gameObject);
        ActionComplete(result);
    }
}
