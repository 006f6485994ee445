using UnityEngine;

/// <summary>
/// Controls the UI knob.
/// </summary>
public class UICustomKnob : MonoBehaviour {
	/// <summary>
	/// The maximum rotation in degrees that the margin can have.
	/// In case the margin has limits, it's better to specify it than to use 360.
	/// </summary>
	private const float MAX_ROTATION = 360.0f;

	/// <summary>
	/// The uiCamera.
	/// </summary>
	public Camera uiCamera;

	/// <summary>
	/// The knob sprite.
	/// </summary>
	public UISprite knobSprite;

	/// <summary>
	/// The circular bar.
	/// </summary>
	public UISprite circularBar;

	/// <summary>
	/// The target object.
	/// </summary>
	public GameObject targetObject;
	
	/// <summary>
	/// Name of the function, on the target object, that will be invoked when the value changes.
	/// </summary>
	public string onValueChange;

	/// <summary>
	/// If true, the margin moves clockwise.
	/// </summary>
	public bool cwRotation = true;

	/// <summary>
	/// Returns if the margin is being pressed or not.
	/// </summary>
	private bool isPresed;

	/// <summary>
	/// The angle delta between the start and the current angle of the margin.
	/// </summary>
	private float angleDelta;

	/// <summary>
	/// The Z rotation value.
	/// </summary>
	private float zRotValue;

	/// <summary>
	/// The information about current touch.
	/// </summary>
	private UICamera.MouseOrTouch currentTouch;

	/// <summary>
	/// The low limit.
	/// </summary>
	private float lowLimit;

	/// <summary>
	/// The up limit.
	/// </summary>
	private float upLimit;

	/// <summary>
	/// Gets or sets the value of the margin.
	/// </summary>
	/// <value>The value.</value>
	public float value 
	{
		get 
		{
			// Normalised 0..1 position between the limits; with clockwise rotation upLimit is
			// -360, so a rotation of -90 gives 0.25.
			return (zRotValue - lowLimit) / (upLimit - lowLimit);
		}
		set 
		{
			zRotValue = lowLimit + (upLimit - lowLimit) * value;
		}
	}
	
	/// <summary>
	/// This function is called when the script instance is being loaded.
	/// </summary>
	private void Awake()
	{
		if (uiCamera == null)
		{
			uiCamera = NGUITools.FindCameraForLayer (gameObject.layer);
		}

		// If there is a circular margin, check is has colored in the correspond direction.
		if (circularBar != null) 
		{
			// The bar fill direction follows the knob rotation direction.
			circularBar.invert = cwRotation;
		}

		// Calculate the limits.
		if (cwRotation == true) 
		{
			// Clockwise rotation means negative Z angles, so the range runs from 0 down to -360.
			lowLimit = 0.0f;
			upLimit = -UICustomKnob.MAX_ROTATION;
		} 
		else 
		{
			lowLimit = 0.0f;
			upLimit = UICustomKnob.MAX_ROTATION;
		}
	}

	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	private void Update()
	{
		// If it is being pressed, update the knob value.
		if (isPresed == true) 
		{
			// Adds the shortest signed angle from the current value to the finger angle, so the
			// value can keep going past 180 instead of wrapping.
			zRotValue += UtilParking.ShortAngleDifDeg(angleDelta + this.CurrentTouchAngle, zRotValue);
			
			// On hitting either limit the value is clamped and the grab offset is recomputed so
			// the knob does not jump when the finger moves back.
			if ((zRotValue < lowLimit && cwRotation == false) || (zRotValue > lowLimit && cwRotation == true)) 
			{
				angleDelta = knobSprite.transform.eulerAngles.z - this.CurrentTouchAngle;
				zRotValue = lowLimit;
			} 
			else if((zRotValue > upLimit && cwRotation == false) || (zRotValue < upLimit && cwRotation == true)) 
			{
				angleDelta = knobSprite.transform.eulerAngles.z - this.CurrentTouchAngle;
				zRotValue = upLimit;
			}

			// Invoke the function when the value changes.
			if (targetObject != null && !string.IsNullOrEmpty(onValueChange)) 
			{
				// Sent every frame while pressed, even when the value has not changed.
				targetObject.SendMessage(onValueChange, this);
			}
		}

		// Set the rotation of the knob.
		knobSprite.transform.eulerAngles = new Vector3(knobSprite.transform.eulerAngles.x, knobSprite.transform.eulerAngles.y, zRotValue);

		if (circularBar != null)
		{
			circularBar.fillAmount = this.value;
		}
	}

	/// <summary>
	/// Raises the press event.
	/// </summary>
	/// <param name="isDown">If set to <c>true</c> is down.</param>
	private void OnPress(bool isDown)
	{
		// Set the isPresed value.
		isPresed = isDown;

		// If it is pressed...
		if (isDown == true) 
		{
			// Get the current touch...
			currentTouch = UICamera.currentTouch;

			// and store the angle delta.
			angleDelta = knobSprite.transform.eulerAngles.z - this.CurrentTouchAngle;
		}
	}

	/// <summary>
	/// Gets the angle of the current touch.
	/// </summary>
	/// <value>The current touch angle.</value>
	private float CurrentTouchAngle
	{
		get
		{
			Vector3 pos = uiCamera.WorldToScreenPoint(knobSprite.transform.position);
			
			// Angle in degrees from the touch point to the knob centre in screen space.
			return (Mathf.Rad2Deg * Mathf.Atan2(pos.y - this.currentTouch.pos.y, pos.x - this.currentTouch.pos.x));
		}
	}
}
