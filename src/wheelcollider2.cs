/*
 * While a tyre named Tyre_FL, Tyre_FR, Tyre_RL or Tyre_RR stays in this trigger, its first child
 * is shown only when NewDriving.currentSpeed is not zero, and it is hidden when the tyre leaves.
 */
using UnityEngine;

public class wheelcollider2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Runs on each physics step during the overlap, so the child follows speed changes; every tyre
	/// inside switches on the same shared static speed.
	/// </summary>
	void OnTriggerStay(Collider collider) {
		
			if(collider.collider.name=="Tyre_FL"){
			if(NewDriving.currentSpeed==0){
					collider.transform.GetChild(0).gameObject.active=false;
		}else{
				collider.transform.GetChild(0).gameObject.active=true;	
		}
		}
		if(collider.collider.name=="Tyre_FR"){
			if(NewDriving.currentSpeed==0){
					collider.transform.GetChild(0).gameObject.active=false;
		}else{
				collider.transform.GetChild(0).gameObject.active=true;	
		}
		}
		if(collider.collider.name=="Tyre_RL"){
			if(NewDriving.currentSpeed==0){
					collider.transform.GetChild(0).gameObject.active=false;
		}else{
				collider.transform.GetChild(0).gameObject.active=true;	
		}
		}
		if(collider.collider.name=="Tyre_RR"){
			if(NewDriving.currentSpeed==0){
					collider.transform.GetChild(0).gameObject.active=false;
		}else{
				collider.transform.GetChild(0).gameObject.active=true;	
		}
		}
		
		
	}
	/// <summary>
	/// Leaving the trigger hides the child whatever the speed is.
	/// </summary>
	void OnTriggerExit(Collider collider) {
		if(collider.collider.name=="Tyre_FL"){
			collider.transform.GetChild(0).gameObject.active=false;
		}
		if(collider.collider.name=="Tyre_FR"){
			collider.transform.GetChild(0).gameObject.active=false;
		}
		if(collider.collider.name=="Tyre_RL"){
			collider.transform.GetChild(0).gameObject.active=false;
		}
		if(collider.collider.name=="Tyre_RR"){
			collider.transform.GetChild(0).gameObject.active=false;
		}
	}
}
