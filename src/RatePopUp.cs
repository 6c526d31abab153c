/*
 * Shows an Android rate-us dialog with fixed text and a store link, and records a rating in
 * anti-cheat prefs when the player picks the rate button.
 */
using UnityEngine;

public class RatePopUp : MonoBehaviour {
	
	string rateText = "If you enjoy play Power City, please take a moment to rate it. Thanks for your support!";
	string rateUrl = "https://play.google.com/store/apps/details?id=com.lanvozo.powercity";
	
    public void RateApp()
	{
		AndroidRateUsPopUp rateUsPopUp = AndroidRateUsPopUp.Create("Rate Us", rateText, rateUrl);
		rateUsPopUp.ActionComplete += OnRatePopUpClose;
	}

	private void OnRatePopUpClose(AndroidDialogResult result)
	{
		switch(result) 
		{
		case AndroidDialogResult.RATED:
			Debug.Log("RATED button pressed");
			// CallRate is set to 1 only on RATED; remind and decline just log.
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("CallRate",1);
			break;
		case AndroidDialogResult.REMIND:
			Debug.Log("REMIND button pressed");
				break;
		case AndroidDialogResult.DECLINED:
			Debug.Log("DECLINED button pressed");
			break;
		}
	}
}
