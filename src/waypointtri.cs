/*
 * Stores NewDriving.currentSpeed in playerSpeed whenever an object tagged Player enters this
 * trigger.
 */
using UnityEngine;

public class waypointtri : MonoBehaviour {
	public GameObject player;
	private float playerSpeed;
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag=="Player"){
			playerSpeed=NewDriving.currentSpeed;	
		}
		
		
	}
}
