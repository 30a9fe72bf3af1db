using UnityEngine;

public class waypointtri : MonoBehaviour {
	public GameObject player;
	private float temp;
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag=="Player"){
			temp=(NewDriving.currentSpeed);	
		}
		
		
	}
}
