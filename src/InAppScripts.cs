/*
 * ConsumeProduct takes a pack number of 7, 8 or 9: a product that is already owned is consumed,
 * otherwise a purchase starts, and either path ends in InAppManager's handlers unlocking the pack.
 * Any other number does nothing.
 */
using UnityEngine;

public class InAppScripts: MonoBehaviour {
	void Start () {
	
	}
	void Update () {
	
	}
	public void ConsumeProduct(int level) {
		if(InAppManager.isInited) {
			switch (level)
			{
				case 7:
					if(SA_Singleton  <AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(InAppManager.level7)) {
						InAppManager.consume(InAppManager.level7);		
					} else {
						InAppManager.purchase(InAppManager.level7);
					}
				break;
				case 8:
					if(SA_Singleton  <AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(InAppManager.level8)) {
						InAppManager.consume(InAppManager.level8);		
					} else {
						InAppManager.purchase(InAppManager.level8);
					}
					break;
				case 9:
					if(SA_Singleton  <AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(InAppManager.level9)) {
						InAppManager.consume(InAppManager.level9);		
					} else {
						InAppManager.purchase(InAppManager.level9);
					}
					break;
			 }		
		} else {
			// Until store setup has finished, only an error dialog is shown.
			AndroidMessage.Create("Error", "PaymnetManagerExample not yet inited");
		}
	}
}
