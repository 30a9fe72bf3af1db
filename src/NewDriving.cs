using UnityEngine;

/// <summary>
/// The player car's drive: the touch pedals' shared speed times topSpeed, and the player's place
/// among the cars tagged othercar.
/// </summary>
public class NewDriving : MonoBehaviour
{
	public static float currentSpeed;
	public static string my_rank = "1";
	public static int guiDepth;
	public float topSpeed;

	void Update ()
	{
		// The start lights hold the car kinematic until the race starts.
		if (GetComponent<Rigidbody> ().isKinematic) {
			currentSpeed = 0;
		} else {
			currentSpeed = pedal.speed * topSpeed;
		}
		// A car ahead has more laps; an AI car that finished has one extra, so it stays ahead.
		int rank = 1;
		foreach (GameObject car in GameObject.FindGameObjectsWithTag ("othercar")) {
			if (car.GetComponent<Lap_count> ().lap_count > GetComponent<Lap_count> ().lap_count) {
				rank++;
			}
		}
		my_rank = "" + rank;
	}
}
