using UnityEngine;

public class Waypointtrigger : MonoBehaviour {
	public GameObject player;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Reacts only to colliders tagged Player.
	/// </summary>
	void OnTriggerEnter( Collider other)
	{
		if (other.gameObject.tag=="Player") {
		}
	}
	
}
