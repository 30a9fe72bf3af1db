using UnityEngine;

public class Position_check : MonoBehaviour {
	
	private Vector3 relativePosition;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerStay(Collider other)
	{
		// The other car's position is put in this object's local space, so the sign of each axis
		// tells which side, above or below, and ahead or behind.
		relativePosition = transform.InverseTransformPoint(other.transform.position);
		if (relativePosition.x > 0)
		{
		}
		if (relativePosition.y > 0)
		{
		}
		if (relativePosition.z > 0)
		{
		}
		
	}
	
	
}
