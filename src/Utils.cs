using UnityEngine;

public class Utils
{
	// The layout is made for a 1024x600 screen: these scale its lengths to the real screen.
	public static float getX(float x)
	{
		return x*Screen.width/1024f;
	}

	public static float getY(float y)
	{
		return y*Screen.height/600f;
	}
}
