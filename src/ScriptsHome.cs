/*
 * Recolours a home in every physics step while another collider overlaps it: a yellow or blue tag
 * picks that colour's sprite, indexed by type.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScriptsHome : MonoBehaviour {

	public int type;
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerStay2D (Collider2D coll) {
		GameManager gm = FindObjectOfType<GameManager>();
		if (coll.gameObject.tag == "yellow") {
			gameObject.GetComponent<SpriteRenderer>().sprite=gm.lstSpriteHomeYellow[type];
		}
		if (coll.gameObject.tag == "blue") {
			gameObject.GetComponent<SpriteRenderer>().sprite=gm.lstSpriteHomeBlue[type];
		}
	}
}
