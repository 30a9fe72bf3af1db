/*
 * Joins the AIDriverController's waypoints with a line in the Scene view, always while editing and
 * during play only when show is set.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class ShowWayLines : MonoBehaviour {
   public bool show;
   private AIDriverController aiDriverController;
   public Color color = Color.magenta;
	
	public void OnDrawGizmos () {
     if (!Application.isPlaying || show) {
        // The controller is looked up again on every gizmo pass, by type name string.
        aiDriverController = gameObject.GetComponent( "AIDriverController" ) as AIDriverController;
        List<Transform> lineNodes = aiDriverController.waypoints;
        Vector3 prev = Vector3.zero;
        bool started = false;
        foreach (Transform node in lineNodes) {
          // The first node starts the line rather than joining the origin.
          if(started) {
             Debug.DrawLine(prev, node.position, color);
          }
          prev = node.position;
          started = true;
        }
     }
	}
}
