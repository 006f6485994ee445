// Stand-in for the vehicle physics package: the car's controller, moved with a plain kinematic model.
using UnityEngine;

public abstract class CarController : MonoBehaviour
{
	public float throttleInput;
	public float brakeInput;
	public float steerInput;
	public float clutchInput;
	// Metres a second along the car's forward; negative when reversing.
	public float speed;

	public float topSpeed = 15f;
	public float reverseTopSpeed = 5f;
	public float acceleration = 6f;
	public float braking = 10f;
	public float coasting = 1f;
	// Degrees of heading per metre driven at full steer.
	public float turning = 12f;

	protected abstract void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float clutchInput);

	protected void FixedUpdate()
	{
		GetInput(out throttleInput, out brakeInput, out steerInput, out clutchInput);
		float dt = Time.deltaTime;
		if (throttleInput > 0) {
			speed += (speed < 0 ? braking : acceleration) * throttleInput * dt;
		} else if (brakeInput > 0) {
			// Held at a standstill, the brake drives backwards.
			speed = speed > 0 ? Mathf.Max(0f, speed - braking * brakeInput * dt) : speed - acceleration * brakeInput * dt;
		} else if (speed > 0) {
			speed = Mathf.Max(0f, speed - coasting * dt);
		} else {
			speed = -Mathf.Max(0f, -speed - coasting * dt);
		}
		speed = Mathf.Clamp(speed, -reverseTopSpeed, topSpeed);

		Drivetrain drivetrain = GetComponent<Drivetrain>();
		if (drivetrain != null)
			drivetrain.gear = speed < 0 ? 0 : (speed > 0 || throttleInput > 0 ? 2 : 1);

		transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y + steerInput * turning * speed * dt, 0f);
		transform.position += transform.rotation * Vector3.forward * speed * dt;
	}
}
