/*
 * Handles the play button by loading the scene at build index one.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {

	public void btnPlay()
	{
		Application.LoadLevel(1);
	}
}
