/*
 * Plain holder for one entry of a level pack: its position number, a level value and a level type.
 */
using UnityEngine;

public class ListLevelPackProperty {
	int number;
	int level;
	int typeLevel;

	public int Number {
		get{ return number; }
		set{ number = value;}
	}

	public int Level {
		get{ return level; }
		set{ level = value;}
	}

	public int TypeLevel {
		get { return typeLevel; }
		set { typeLevel = value; }
	}
	
	
}
