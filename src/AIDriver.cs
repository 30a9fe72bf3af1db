/*
 * A component that holds one public flag, useObstacleAvoidance, and runs no code.
 */
using UnityEngine;

public class AIDriver : MonoBehaviour
{
	public bool useObstacleAvoidance;
}
