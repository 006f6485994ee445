// Stand-in for the vehicle physics package: the car's mass settings.
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
	public Transform centerOfMass;
}
