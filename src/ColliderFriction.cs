/*
 * Copies one friction value into the static and dynamic friction fields of this object's collider
 * material when it starts.
 */
using UnityEngine;

public class ColliderFriction : MonoBehaviour 
{
	public float frictionValue;
	// Use this for initialization
	void  Start ()
	{
		collider.material.staticFriction = frictionValue;
		collider.material.staticFriction2 = frictionValue;
		collider.material.dynamicFriction = frictionValue;
		collider.material.dynamicFriction2 = frictionValue;
	}
}
