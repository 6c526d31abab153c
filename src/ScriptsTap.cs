using UnityEngine;

/// <summary>
/// Turns the first child transform 90° clockwise on every tap.
/// </summary>
public class ScriptsTap : MonoBehaviour {

	string name;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		Transform[] _tr = gameObject.GetComponentsInChildren<Transform> ();
			// Index 0 is this object's own transform, so 1 is the first child.
			_tr[1].eulerAngles += new Vector3 (0f, 0f, -90f);
	}
}
