/*
 * Scales coordinates from an 800 by 480 layout to the current screen, and polls the Escape key.
 */
using UnityEngine;

public class Utils
{
	public static float getX(float valX)
	{
		float val1 = (valX / 800f) * 100f;
		return ((val1 / 100f) * Screen.width);
	}
	public static float getY(float valY)
	{
		float val1 = (valY / 480f) * 100f;
		return ((val1 / 100f) * Screen.height);
	}
	
	public bool isBackKeyPressed(){
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
}
