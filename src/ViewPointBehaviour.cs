using UnityEngine;

[ExecuteInEditMode]
public class ViewPointBehaviour : MonoBehaviour 
{
   // if this is an AIViewPoint object then these are the AI controllers that use it
   private AIDriver aiDriver;
   private AIDriverController aiDriverController;

      
	public void OnDrawGizmos () {
      // Edit mode only; expects a parent transform, otherwise the lookup throws.
      if(!Application.isPlaying) {
         // check if this is an aiDriver as opposed to the controller
         aiDriver = gameObject.transform.parent.GetComponent<AIDriver>();
         // An AIDriver parent takes precedence; green marks it, cyan an AIDriverController.
         // Nothing is drawn while obstacle avoidance is off.
         if(aiDriver != null) {
            if(aiDriver.useObstacleAvoidance) {
					Gizmos.color = Color.green;
					Gizmos.DrawWireSphere(gameObject.transform.position, 0.1f);
            }            
         } else {
            aiDriverController = gameObject.transform.parent.GetComponent<AIDriverController>();
            if(aiDriverController!= null) {
               if(aiDriverController.useObstacleAvoidance){
					   Gizmos.color = Color.cyan;
					   Gizmos.DrawWireSphere(gameObject.transform.position,0.1f);
               } 
            }
         }
      }
	}
}
