using UnityEngine;

public class ScaleRect : MonoBehaviour {
	
	public static float customWidth = 960; //you can set this to any value you want
	public static float customHeight = 640;//you can set this to any value you want
	
	public static Rect returnRect;
	
	public static Rect scaledRect(float x, float y, float width, float height)
	{
		//apply filter based on scale
		x = x * Screen.width / customWidth;
		y = y * Screen.height / customHeight;
		width = width * Screen.width / customWidth;
		height = height * Screen.height / customHeight;
		
		//finally, return the new rect
		returnRect = new Rect(x, y, width, height);
		return returnRect;
	}
}
