/*
 * Handles one pack button. On click it plays a sound and, if the pack is unlocked, shows a loading
 * popup and stores the pack number. After one second it loads the level-select scene, first
 * generating and saving a 200-entry level list when the pack has none. Locked packs 3 to 5 instead
 * ask the in-app script to consume a product and then refresh the lock icon. CheckLevelUnlock
 * hides that icon for unlocked packs and runs at start and after each purchase attempt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScripsChoosePacksLevel : MonoBehaviour {

	List<ListLevelPackProperty> lstLevelPack; 
	
	public PackLevel packLevel;
	
	public enum PackLevel
	{
		PackLevel1,
		PackLevel2,
		PackLevel3,
		PackLevel4,
		PackLevel5
	}
	// Use this for initialization
	void Start () {
		Button _btn = this.gameObject.GetComponent<Button> ();
		_btn.onClick.AddListener (() => {
			ChoosePackLevel();
		});
		// Packs 1 and 2 are marked unlocked on every start, before the lock icon is checked.
		ObscuredPrefs.SetInt ("unlockPack1", 1);
		ObscuredPrefs.SetInt ("unlockPack2", 1);
		CheckLevelUnlock ();

	}

	void ChoosePackLevel() {
		ControllerLevelPacks _controler = FindObjectOfType<ControllerLevelPacks> ();
		ControllerSound.controllerSound.Click ();
		InAppScripts _inAppScript = FindObjectOfType<InAppScripts> ();
		switch (this.packLevel) {
		case PackLevel.PackLevel1:
			ShowPopupLoading();
			ObscuredPrefs.SetInt("level",1);
			StartCoroutine(CreateListLevelPack(1));
			break;
		case PackLevel.PackLevel2:
			if(ObscuredPrefs.GetInt("unlockPack2") == 1)
			{
				ShowPopupLoading();
				ObscuredPrefs.SetInt("level",2);
				StartCoroutine(CreateListLevelPack(2));
			}
			break;
		case PackLevel.PackLevel3:
			if(ObscuredPrefs.GetInt("unlockPack3") == 1)
			{
				ShowPopupLoading();
				ObscuredPrefs.SetInt("level",3);
				StartCoroutine(CreateListLevelPack(3));
			}else{
				if(InAppManager.isInited)
				{
					// Product ids 7, 8 and 9 go with packs 3, 4 and 5; CheckLevelUnlock runs right
					// after the call, so the icon only hides if unlockPack3 already reads 1 at
					// that moment.
					_inAppScript.ConsumeProduct(7);
					CheckLevelUnlock();
				}
			}
			break;
		case PackLevel.PackLevel4:
			if(ObscuredPrefs.GetInt("unlockPack4") == 1)
			{
				ShowPopupLoading();
				ObscuredPrefs.SetInt("level",4);
				StartCoroutine(CreateListLevelPack(4));
			}else{
				if(InAppManager.isInited)
				{
					_inAppScript.ConsumeProduct(8);
					CheckLevelUnlock();
				}
			}
			break;
		case PackLevel.PackLevel5:
			if(ObscuredPrefs.GetInt("unlockPack5") == 1)
			{
				ShowPopupLoading();
				ObscuredPrefs.SetInt("level",5);
				StartCoroutine(CreateListLevelPack(5));
			}else{
				if(InAppManager.isInited)
				{
					_inAppScript.ConsumeProduct(9);
					CheckLevelUnlock();
				}
			}
			break;
		default:
			break;
		}
	}

	void ShowPopupLoading() {
		GameObject popupLoading = Resources.Load ("Prefabs/PopupLoading", typeof(GameObject)) as GameObject;
		popupLoading = Instantiate (popupLoading);
	}

	IEnumerator CreateListLevelPack(int _levelPack){
		yield return new WaitForSeconds(1f);
		ObscuredPrefs.SetInt ("choosePack", _levelPack);
		lstLevelPack = new List<ListLevelPackProperty> ();
		
		// A non-empty saved string for this pack skips generation, so each pack's list is built
		// once and then reused.
		string levelPack = ObscuredPrefs.GetString ("levelPack" + _levelPack.ToString ());

		Debug.Log ("_levelPack==" + _levelPack);
		if(string.IsNullOrEmpty(levelPack)) {
			for(int i=0;i<200;i++)
			{
				ListLevelPackProperty _objList = new ListLevelPackProperty();
				
				// Integer Range excludes the max, so levels run from 1 to 499; only the first
				// entry gets TypeLevel 1.
				int _LevelRandom = UnityEngine.Random.Range (1, 500);
				_objList.Level = _LevelRandom;
				_objList.Number = i+1;
				if(i == 0)
				{
					_objList.TypeLevel = 1;
				}else{
					_objList.TypeLevel = 0;
				}

				lstLevelPack.Add(_objList);
			}

			
			foreach(ListLevelPackProperty itm in lstLevelPack)
			{
				// Each entry becomes text like {Number:1,Level:37,LevelType:1} plus a newline, and
				// the whole list is then wrapped in a LevelComplete array.
				levelPack = levelPack + "{Number:"+itm.Number+",Level:"+itm.Level+",LevelType:"+itm.TypeLevel+"}\n";
			}
			
			ObscuredPrefs.SetString("levelPack"+_levelPack.ToString(),"{ \"LevelComplete\" : [" + levelPack + "]}");
			
			Application.LoadLevel("GameChooseLevel");
		}else{
			Application.LoadLevel("GameChooseLevel");
		}
	}

	public void CheckLevelUnlock() {
		switch (this.packLevel) {
		case PackLevel.PackLevel1:
			
			break;
		case PackLevel.PackLevel2:
			if(ObscuredPrefs.GetInt("unlockPack2") == 1)
			{
				// GetComponentsInChildren lists this object's own Image before its children, so
				// index 1 is the second Image found; Pack1 has no lock and is skipped.
				Image[] _images = this.gameObject.GetComponentsInChildren<Image> ();
				_images[1].enabled = false;
			}
			break;
		case PackLevel.PackLevel3:
			if(ObscuredPrefs.GetInt("unlockPack3") == 1)
			{
				Image[] _images = this.gameObject.GetComponentsInChildren<Image> ();
				_images[1].enabled = false;
			}
			break;
		case PackLevel.PackLevel4:
			if(ObscuredPrefs.GetInt("unlockPack4") == 1)
			{
				Image[] _images = this.gameObject.GetComponentsInChildren<Image> ();
				_images[1].enabled = false;
			}
			break;
		case PackLevel.PackLevel5:
			if(ObscuredPrefs.GetInt("unlockPack5") == 1)
			{
				Image[] _images = this.gameObject.GetComponentsInChildren<Image> ();
				_images[1].enabled = false;
			}
			break;
		default:
			break;
		}
	}
}
