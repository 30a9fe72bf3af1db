using UnityEngine;

public class Game_comlete_script : MonoBehaviour {
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	       
	}
}
