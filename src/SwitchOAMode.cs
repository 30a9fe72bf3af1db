using UnityEngine;

public class SwitchOAMode : MonoBehaviour {
   public bool switchUseOaTo = false;

   // tag of the object you want to interact with the object this script is attached to 
   public string tagName = "Untagged";
   
   private void OnTriggerEnter(Collider other)  {
      // The root's tag is compared, so hits on any child collider of the car count.
      if(other.gameObject.transform.root.gameObject.tag == tagName) {
         // Roots without an AIDriverController anywhere below are ignored.
         AIDriverController aiDriverController = other.gameObject.transform.root.gameObject.GetComponentInChildren<AIDriverController>();
         if(aiDriverController != null) {
            aiDriverController.SwitchOaMode(switchUseOaTo);
         }
      }
	}
}
