/*
 * Scales coordinates from an 800×480 layout to the current screen; for example, getX(400) on a
 * 1920-wide screen gives 960.
 */
using UnityEngine;
public class Utils
{
	public Utils()
	{

	}
	public static float getX(float valX)
	{
		return valX / 800 * Screen.width;
	}
	
	public static float getY(float valY)
	{
		return valY / 480 * Screen.height;
	}
	
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}

}
