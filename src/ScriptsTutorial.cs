/*
 * Guides the first puzzle with a pointing hand: while LoadTutorial is false the listed buttons are
 * deactivated and skip is shown, and each correct tile turn opens the next tile in order and moves
 * the hand there.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScriptsTutorial : MonoBehaviour {

	GameObject hand;
	public GameObject[] lstButton;
	public GameObject btnSkip;
	// Use this for initialization
	void Start () {
		if(!ObscuredPrefs.GetBool("LoadTutorial")){
			foreach(var item in lstButton){
				item.SetActive(false);
				
			}
			// The hand is found by its clone name, so it must exist before this Start runs.
			hand = GameObject.Find("hand(Clone)");
			btnSkip.SetActive(true);

		}else{
			btnSkip.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CheckIndexObject(GameObject tile){
		
		GameManager gm = FindObjectOfType<GameManager>();
		int x = tile.GetComponent<ScriptsObject>().indexX;
		int y = tile.GetComponent<ScriptsObject>().indexY;
		// lstIndex holds the target index; a match disables this tile and enables the next one
		// along y, then the next x at y 0; after (4,4) nothing more opens.
		if(tile.GetComponent<ScriptsObject>().index == gm.lstIndex[x,y])
		{
			tile.GetComponent<BoxCollider2D>().enabled = false;
			if(y < 4){
				y++;
				gm.lstGameObject[x,y].GetComponent<BoxCollider2D>().enabled = true;
				Vector3 pos = new Vector3(gm.lstGameObject[x,y].transform.position.x,gm.lstGameObject[x,y].transform.position.y,-6);
				Hashtable param = new Hashtable();
				param.Add("time",0.5f);
				param.Add("position",pos);
				iTween.MoveTo(hand,param);
				
			}else{
				if(x < 4) {
					x++;
					gm.lstGameObject[x,0].GetComponent<BoxCollider2D>().enabled = true;
					Vector3 pos = new Vector3(gm.lstGameObject[x,0].transform.position.x,gm.lstGameObject[x,0].transform.position.y,-6);
					Hashtable param = new Hashtable();
					param.Add("time",0.5f);
					param.Add("position",pos);
					iTween.MoveTo(hand,param);
				}
			}
			Debug.Log("ok con de");
		}
		
	}
	IEnumerator ReturnAnim() {
		yield return new WaitForSeconds(1.4f);
	}
}
