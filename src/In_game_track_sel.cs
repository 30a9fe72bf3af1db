/*
 * Sets the race scene's weather once at start, choosing a dry or wet look for the sky, rain and
 * lighting from a static value read from MenuGUI.
 */
using UnityEngine;

public class In_game_track_sel : MonoBehaviour
{
	public GameObject rain_drap;
	public GameObject Rain_full;
	public Material skybox_wet;
	public Material skybox_dry;
	public Material roadcolor;
	public Material Roadref;
	public GameObject Road;
	public GameObject Dry_light;
	public GameObject Wet_Light;
	
	// Use this for initialization
	void Start ()
	{
		 // Both rain objects are looked up by name, replacing whatever the inspector held.
		 rain_drap=GameObject.Find("RainDropEffects");
		 Rain_full=GameObject.Find("RainFallSystem");
		// Only 0 (dry) and 1 (wet) are handled; any other value leaves the sky, rain, fog and
		// lights as the scene has them.
		if (MenuGUI.trackfval == 0) {
			
		Rain_full.SetActiveRecursively(false);//rain stop
		RenderSettings.skybox=skybox_dry;
		RenderSettings.fog=false;
		Dry_light.SetActiveRecursively(true);
		Wet_Light.SetActiveRecursively(false);	
		}
		else if(MenuGUI.trackfval == 1) {
		
		Rain_full.SetActiveRecursively(true);//rain start
		RenderSettings.skybox=skybox_wet;
		RenderSettings.fogColor=Color.grey;
		Dry_light.SetActiveRecursively(false);
		Wet_Light.SetActiveRecursively(true);
		}
		
	}
	
	
}
