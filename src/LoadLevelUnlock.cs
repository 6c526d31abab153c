/*
 * On start, creates the background sound and the ads controller only when no clone of each exists,
 * then initialises in-app billing; Escape quits the app.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class LoadLevelUnlock : MonoBehaviour {
	public GameObject backgroundSound;
	public GameObject ControllerAds;
	// Use this for initialization
	void Start () {
		// An existing sound object makes the method return, so the ads and billing setup run only
		// when it was absent.
		if (GameObject.Find ("BackGround Sound(Clone)") == null) {
			Instantiate (backgroundSound);
		} else {
			return;
		}
		if (GameObject.Find ("ControllerAds(Clone)") == null) {
			Instantiate (ControllerAds);	
		} else {
			return;
		}
		InAppManager.init ();
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape))
			Application.Quit();
	}
}
