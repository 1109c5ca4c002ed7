/*
 * Computes divisors for scaling a button to screen width without touching any texture; the results
 * land in the public static ydashval and zval.
 */
using UnityEngine;

class Guitexscale : MonoBehaviour
{
	static float xval;
	static float xdashval;
	public static float ydashval;
	public static float zval;
	
	 static void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}

	static void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen/pageres;
	}
	
	 static void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen/xdashval;
	}
	
	static void zfun()
	{
		zval = xval*ydashval;
	}

	/// <summary>
	/// Order matters because each step reads the field the previous one wrote; ydashval ends as
	/// pageres/buttonwidth and zval as pageres/buttonheight.
	/// </summary>
	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
}
