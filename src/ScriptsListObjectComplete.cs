/*
 * Plain holder pairing a GameObject with integer x and y grid coordinates.
 */
using UnityEngine;

public class ScriptsListObjectComplete {

	GameObject _gameObject;
	int _x;
	int _y;
	
	public GameObject gameObject
	{
		get{ return _gameObject; }
		set{ _gameObject = value;}
	}

	public int x
	{
		get{ return _x; }
		set{ _x = value;}
	}

	public int y
	{
		get{ return _y; }
		set{ _y = value;}
	}
}
