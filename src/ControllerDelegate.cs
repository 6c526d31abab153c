/*
 * Static level flags, a product counter and three action hooks that other code can assign. They
 * start as no-op delegates, and constructing an instance resets them to no-ops.
 */
using UnityEngine;

public class ControllerDelegate  {
	public static bool level6 = false;
	public static bool level7 = false;
	public static bool level8 = false;
	public static bool level9 = false;
	public static System.Action CallFullAds = delegate { };
	public static System.Action CallRate = delegate { };
	public static System.Action CallInApp = delegate { };

	public static int product = 0 ;


	public ControllerDelegate(){
		CallFullAds = delegate { };
		CallRate = delegate { };
		CallInApp = delegate { };



	}
}
