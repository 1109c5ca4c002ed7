/*
 * Resizes a named GUITexture in proportion to screen width. FindAndFit passes the inset's authored
 * size through static helpers that hand results to one another through shared static fields, so
 * the helpers must run in this order.
 */
using UnityEngine;

public class GUIUtils : MonoBehaviour {

	
	public static GUITexture FindAndFit(string buttonName)
	{
		float pageres = 1280;
		float minscreen = 480;
		print(buttonName+"ERROR");
		GUITexture button =GameObject.Find(buttonName).guiTexture;
		
		 
		float buttonwidth = button.pixelInset.width;
		float buttonheight= button.pixelInset.height;
	
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();

		
		
	// The chain reduces to width × Screen.width/1280 and height × Screen.width/1280; e.g. a
	// 200×100 inset on a 1920-wide screen gives ydashval 6.4 and zval 12.8, so the inset becomes
	// 300×150.
	button.pixelInset = new Rect(0, 0, Screen.width/ydashval, Screen.width/zval);
	
	return button;
	}


	static float zval;
	static float xval;
	static float xdashval;
	static float ydashval;
	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;
	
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

	
}
