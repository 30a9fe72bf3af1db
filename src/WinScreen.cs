/*
 * Draws a victory backdrop at fixed, unscaled pixel rectangles, with two image-only buttons styled
 * for next and reload.
 */
using UnityEngine;

public class WinScreen : MonoBehaviour {

    public Texture2D Bg_Win;
    public GUIStyle nextbtn;
    public GUIStyle reloadgame;

    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, 960, 640), Bg_Win);
        
        GUI.Button(new Rect(660, 440, 100, 100),"", nextbtn);
        GUI.Button(new Rect(190, 440, 100, 100), "",reloadgame);
    }
}
