/*
 * Loops an Animator forever: after a random pause it fires the lockanim trigger, then half a
 * second later lockidle, and the two coroutines restart each other.
 */
using UnityEngine;
using System.Collections;

public class LockAnimation : MonoBehaviour {
	Animator anim;
	float time = 0.5f;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		StartCoroutine (RunAnim ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator RunAnim() {
		// Integer arguments make the pause a whole number of seconds from 3 to 6.
		float _time = Random.Range (3, 7);
		yield return new WaitForSeconds (_time);
		anim.SetTrigger ("lockanim");
		StartCoroutine (ReturnAnim ());
	}
	IEnumerator ReturnAnim() {
		yield return new WaitForSeconds (0.5f);
		anim.SetTrigger ("lockidle");
		StartCoroutine (RunAnim ());
	}
}
