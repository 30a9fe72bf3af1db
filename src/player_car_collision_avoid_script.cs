/*
 * Holds an empty trigger-enter handler, which Unity calls when another collider enters.
 */
using UnityEngine;

public class player_car_collision_avoid_script : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {

		
	}
}
