/*
 * Draws a defeat backdrop and two image-only buttons at fixed pixel rectangles, which, unlike
 * ScaleRect positions, do not scale with the screen.
 */
using UnityEngine;

public class LoseScreen : MonoBehaviour {

    public Texture2D Bg_Win;
    public GUIStyle mainmenubtn;
    public GUIStyle reloadgame;

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, 960, 640), Bg_Win);
        

        GUI.Button(new Rect(350, 440, 370, 57), "",mainmenubtn);
        GUI.Button(new Rect(220, 412, 100, 100),"", reloadgame);
    }
}
