/*
 * Draws a header and a car selection panel, converted from a 960x640 layout to the current screen
 * by ScaleRect. A back button loads the "Custom" scene, and Update casts a ray from the main
 * camera through the mouse every frame.
 */
using UnityEngine;

public class CarGUI : MonoBehaviour {
	
	public Texture2D Header;
	public Texture2D CarSelectionWin;
	public GUIStyle backbtn;

	public GameObject carselectionwin;

	private GameObject temp_obj;

	void OnGUI()
	{
		GUI.DrawTexture(ScaleRect.scaledRect((430.0f),(159.0f),(101.0f),(27.0f)), Header);
		GUI.DrawTexture(ScaleRect.scaledRect((45.0f),(215.0f),(870.0f),(340.0f)), CarSelectionWin);

		if(GUI.Button(ScaleRect.scaledRect((20.0f),(535.0f),(82.0f),(82.0f)),"", backbtn))
		{
			Application.LoadLevel("Custom");
		}


	  
	}
	void Update()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit))
		{
		}
	       
	}
}
