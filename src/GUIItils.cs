/*
 * Resizes a named GUITexture so its pixel inset scales with screen width relative to a 1280-pixel
 * layout while keeping its aspect ratio. FindAndFit chains the private helpers through shared
 * static fields, so they must run in this order.
 */
using UnityEngine;

public class GUIItils : MonoBehaviour 
{
	private static float zval;
	private static float xval;
	private static float xdashval;
	private static float ydashval;

	public static float buttonwidth;
	public static float buttonheight;
	public static float pageres;
	public static float minscreen;

	private static void xfun(float buttonwidth, float buttonheight)
	{
		xval = buttonwidth/buttonheight;
	}
	private static void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth*minscreen / pageres;
	}
	private static void ydashfun(float minscreen, float xdashval)
	{
		ydashval = minscreen/ xdashval;
	}
	private static void zfun()
	{
		zval = xval*ydashval;
	}
	
	public static GUITexture FindAndFit(string buttonName)
	{
		// Storing the resolution of the original GUI in pageres
		float pageres = 1280;
		float minscreen = 480;
		
		GUITexture buttonTexture
			= GameObject.Find(buttonName).GetComponent<GUITexture>();
		float buttonwidth = buttonTexture.gameObject.GetComponent<GUITexture>().pixelInset.width;
		float buttonheight = buttonTexture.gameObject.GetComponent<GUITexture>().pixelInset.height;
		
		// Trace: a 128×64 inset gives xval 2, xdashval 48, ydashval 10 and zval 20; minscreen
		// cancels out.
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
		// With that trace and a screen width of 640, the inset becomes 64×32 at origin 0,0; a zero
		// width or height yields infinite or NaN sizes.
		buttonTexture.pixelInset = new Rect(0,0, Screen.width/ydashval, Screen.width/zval);
		return buttonTexture;
	}
}
