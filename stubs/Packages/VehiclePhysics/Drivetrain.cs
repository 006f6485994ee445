// Stand-in for the vehicle physics package: the gearbox; CarController sets the gear.
using UnityEngine;

public class Drivetrain : MonoBehaviour
{
	// 0 reverse, 1 neutral, 2 forward.
	public int gear = 1;
}
