/*
 * Turns on-screen button and wheel presses into car input; throttle and brake are only 0 or 1, and
 * clutch is always 0.
 */
using UnityEngine;

public class MobileCarController : CarController
{
	public IsPressedButton throttleButton;
	public IsPressedButton brakeButton;
	public SteeringWheelScript wheelControllerScript;
	public ShiftStick shiftStick;

	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float clutchInput)
	{
		// Releasing the wheel sends steering straight to 0 instead of keeping its last Steer
		// value.
		steerInput = wheelControllerScript.isPressed ? wheelControllerScript.Steer : 0.0f;
		throttleInput = throttleButton.isPressed ?  1 : 0;
		brakeInput = brakeButton.isPressed ? 1 : 0;
		clutchInput = 0f;
	}
}
