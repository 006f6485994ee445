// Stand-in for the vehicle physics package: the keyboard controller; there is no keyboard here.
public class AxisCarController : CarController
{
	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float clutchInput)
	{
		throttleInput = brakeInput = steerInput = clutchInput = 0f;
	}
}
