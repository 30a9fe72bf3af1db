using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An AI car's controller: the waypoints it follows and whether it avoids obstacles.
/// </summary>
public class AIDriverController : MonoBehaviour
{
	public List<Transform> waypoints = new List<Transform> ();
	public bool useObstacleAvoidance;

	public void SwitchOaMode (bool useOa)
	{
		useObstacleAvoidance = useOa;
	}
}
