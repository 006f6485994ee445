// Stand-in for the vehicle physics package: the car's axles, holding their wheels.
using System;
using UnityEngine;

[Serializable]
public class Axle
{
	public Wheel leftWheel;
	public Wheel rightWheel;
}

public class Axles : MonoBehaviour
{
	public Axle frontAxle = new Axle();
	public Axle rearAxle = new Axle();
	public Wheel[] allWheels = new Wheel[0];

	public void SetWheels()
	{
		allWheels = new Wheel[] { frontAxle.leftWheel, frontAxle.rightWheel, rearAxle.leftWheel, rearAxle.rightWheel };
	}
}
