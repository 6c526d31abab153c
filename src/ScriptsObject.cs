/*
 * Drives one rotatable grid tile. getSprite reads a code string: an H or P prefix spawns a home or
 * power-source sprite above the tile, and the four remaining 0/1 digits set the tile's shape type,
 * rotation index and angle before painting it blue. Tapping turns the tile 90 degrees, advances
 * index and has GameManager recompute light and check for a win. gm is found in getSprite and
 * reused afterwards.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScriptsObject : MonoBehaviour {
	GameManager gm;
	public int index;
	public int type;
	public int indexX;
	public int indexY;
	public bool hasLight;
	public bool isChecked;
	// Use this for initialization
	void Start () {
		
	}

	public Sprite getSprite(string nameSprite,Vector3 position,float scale)
	{
		var euler = new Vector3(0,0,0);
		gm = FindObjectOfType<GameManager> ();
		Sprite _sprite = null;
		string _type = nameSprite.Substring (0, 1);
		if (_type == "H") {
			GameObject _obj = Resources.Load("Prefabs/Home1", typeof(GameObject)) as GameObject;
			GameObject _objHome =	Instantiate (_obj,new Vector3(position.x,position.y,-2),Quaternion.identity);
			GameObject _objColor =	Instantiate (_obj,new Vector3(position.x,position.y,-3),Quaternion.identity);
			
			// Integer Range excludes the max, so with five sprites the index is 0 to 3; the same
			// index picks the ground and blue sprites and becomes ScriptsHome.type.
			int _ran = UnityEngine.Random.Range(0, gm.lstSpriteHomeGround.Length -1);

			_objHome.GetComponent<SpriteRenderer> ().sprite = gm.lstSpriteHomeGround [_ran];

			_objColor.GetComponent<SpriteRenderer> ().sprite = gm.lstSpriteHomeBlue[_ran];
			_objHome.transform.localScale = new Vector3(scale,scale);
			_objColor.transform.localScale = new Vector3(scale,scale);
			// The trigger collider and zero-gravity Rigidbody2D let ScriptsHome receive
			// OnTriggerStay2D without the home falling.
			_objColor.AddComponent<ScriptsHome>();
			_objColor.GetComponent<ScriptsHome> ().type = _ran;
			_objColor.AddComponent<BoxCollider2D>();
			_objColor.GetComponent<BoxCollider2D>().isTrigger=true;
			_objColor.GetComponent<BoxCollider2D>().size=new Vector3(0.1f,0.1f);
			_objColor.AddComponent<Rigidbody2D>();
			_objColor.GetComponent<Rigidbody2D>().gravityScale=0;
		} else if (_type == "P") {
			GameObject _obj = Resources.Load("Prefabs/Home1", typeof(GameObject)) as GameObject;
			GameObject _objHome =	Instantiate (_obj,new Vector3(position.x,position.y,-2),Quaternion.identity);

			GameObject _objColor =	Instantiate (_obj,new Vector3(position.x,position.y,-3),Quaternion.identity);

			if (_objColor.GetComponent<Animator>() != null) {
				_objColor.GetComponent<Animator>().enabled = true;
			}

			GameObject _objPower = Resources.Load("Prefabs/EffecrPower", typeof(GameObject)) as GameObject;
			_objPower = Instantiate (_objPower,new Vector3(position.x,position.y,-4),Quaternion.identity);

			// Power sources always use sprite index 4, with an extra effect object in front at z
			// -4.
			_objHome.GetComponent<SpriteRenderer> ().sprite = gm.lstSpriteHomeGround [4];
			
			_objColor.GetComponent<SpriteRenderer> ().sprite = gm.lstSpriteHomeBlue[4];
			_objHome.transform.localScale = new Vector3(scale,scale);
			_objColor.transform.localScale = new Vector3(scale,scale);
			_objPower.transform.localScale = new Vector3(scale,scale);
		}
		// One 1 gives type 0, two adjacent 1s give type 1 (1001 counts as adjacent), two opposite
		// give 2 and three give 3; a code matching none, such as 0000, leaves type and index
		// unchanged with angle 0.
		string _pos = nameSprite.Substring (1, nameSprite.Length-1);
		if (_pos == "1000") {
			type = 0;
			index = 0;
			euler = new Vector3(0,0,-180f);

		}
		if (_pos == "0100") {
			type = 0;
			index = 1;
			euler = new Vector3(0,0,-270f);
		}
		if (_pos == "0010") {
			type = 0;
			index = 2;
			euler = new Vector3(0,0,0);
		}
		if (_pos == "0001") {
			type = 0;
			index = 3;
			euler = new Vector3(0,0,-90);
		}
		if (_pos == "1100") {
			type = 1;
			index = 0;
			euler = new Vector3(0,0,-270f);
		}
		if (_pos == "0110") {
			type = 1;
			index = 1;
			euler = new Vector3(0,0,0);
		}
		if (_pos == "0011") {
			type = 1;
			index = 2;
			euler = new Vector3(0,0,-90);
		}
			
		if (_pos == "1001") {
			type = 1;
			index = 3;
			euler = new Vector3(0,0,-180f);
		}
		if (_pos == "1010") {
			type = 2;
			index = 0;
			euler = new Vector3(0,0,0);
		}
		if (_pos == "0101") {
			type = 2;
			index = 1;
			euler = new Vector3(0,0,-90);
		}
		if (_pos == "1110") {
			type = 3;
			index = 0;
			euler = new Vector3(0,0,0);
		}
		if (_pos == "0111") {
			type = 3;
			index = 1;
			euler = new Vector3(0,0,-90);
		}
		if (_pos == "1011") {
			type = 3;
			index = 2;
			euler = new Vector3(0,0,-180f);
		}
		if (_pos == "1101") {
			type = 3;
			index = 3;
			euler = new Vector3(0,0,-270f);
		}
	

		gameObject.transform.eulerAngles = euler;

		// SetUpColor needs gm, set above; _sprite is never assigned, so the method returns null.
		SetUpColor (0);
		return _sprite;
	}

	public void OnMouseDown(){
		ScriptsTutorial tutorial = FindObjectOfType<ScriptsTutorial>();
		// gm is only set in getSprite, so tiles must be built through it before they are tapped.
		if (!gm.isWin) { 
			// index wraps from 3 to 0 in step with the 90-degree clockwise turn below; code 1000
			// starts at index 0 and -180 degrees, and one tap gives index 1 and -270, the 0100
			// pose.
			if (index < 3) {
				index++;
			} else {
				index = 0;
			}
			gm.countMovesRequired++;

			gameObject.transform.eulerAngles -= new Vector3 (0f, 0f, 90f);
			// Colours are reset, light is traced from gm.x, gm.y and spread, then a win check runs
			// after 0.5 seconds.
			gm.ResetColor ();
			gm.CheckLight (gm.x, gm.y);
			gm.SpreadLight ();
			StartCoroutine (gm.CheckWin (0.5f));
			gm.check = true;
			ControllerSound.controllerSound.Click();
			Debug.Log("indexX="+indexX+";indexY="+indexY+";index="+index);
			// While the tutorial is unfinished, each tap is checked against the tutorial's
			// expected tile order.
			if (!ObscuredPrefs.GetBool("LoadTutorial")){
				tutorial.CheckIndexObject(gameObject);
			}
		}
	}
	
	public void SetUpColor(int typeColor) {
		// 0 selects the blue sprite and 1 the yellow one for this shape type; other values leave
		// the sprite unchanged.
		switch (typeColor) {
		
		case 0:
			
			gameObject.GetComponent<SpriteRenderer>().sprite = gm.lstSpriteBlue[type];
			
			break;
		case 1:
			
			gameObject.GetComponent<SpriteRenderer>().sprite = gm.lstSpriteYellow[type];
			
			break;
		default:
			break;
		}
	}
}
