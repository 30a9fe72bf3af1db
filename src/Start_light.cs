/*
 * Runs the race start. Cars are frozen shortly after load. Once a is set to 1, the camera turns
 * off and five lights turn red one per second, then all turn on. The cars are released and
 * playStart tells Lap_count to start timing.
 */
using UnityEngine;
using System.Collections;

public class Start_light : MonoBehaviour
{
	public GameObject[] light;
	public Material off;
	public Material on;
	public Material red;
	public GameObject[] car;
	public int a;
	public GameObject Brake_Symbol;
	public GameObject Forward_Symbol;
	public GameObject Reverse_Symbol;
	public GameObject arrow_left;
	public GameObject arrow_right;
	public GameObject player_car;
	public bool playStart=false;
	
	public int count=-1;
	void cam(){
		
		camera.enabled=false;
		InvokeRepeating("lights",0.25f,1);
	}
	IEnumerator Start () {
		yield return new WaitForSeconds(0.2f);
		// Entry 0 needs only a Rigidbody; every other entry also needs an AIRespawnController,
		// which stays off until the release.
		for (int i=0; i<car.Length; i++) {
				if (i == 0) {
					car [i].GetComponent<Rigidbody>().isKinematic = true;
				} else {
					car [i].GetComponent<Rigidbody>().isKinematic = true;
					car [i].GetComponent<AIRespawnController> ().enabled = false;
				}
		}
		
	}
	void lights(){
		
		count++;
		// Calls 0 to 4 turn lights 0 to 4 red, so light needs at least five entries. The sixth
		// call finishes the sequence.
		if (count < 5) {
			light [count].renderer.material = red;
		}
		if (count == 5) {
			for(int i=0;i<5;i++){
				light [i].renderer.material = on;
			}	
			for (int i=0; i<car.Length; i++) {
				if (i == 0) {
					car [i].GetComponent<Rigidbody>().isKinematic = false;
				} else {
					car [i].GetComponent<Rigidbody>().isKinematic = false;
					car [i].GetComponent<AIRespawnController> ().enabled = true;
				}
			}
			gameObject.SetActiveRecursively(false);
			playStart=true;
			// Stops the repeating calls so the release runs only once.
			CancelInvoke();
		}
	}	
	
	// Update is called once per frame
	void Update () {
		if (a == 1) {
			a=0;
			cam ();
		}
	}
}
