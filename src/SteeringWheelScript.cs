/*
 * On-screen steering wheel that turns with the touch around its own screen position. Its rotation
 * is clamped to ±180 degrees and springs back toward zero after release. Steer reports the
 * rotation scaled to -1..1 with its sign flipped, and 0 while not pressed.
 */
using UnityEngine;

public class SteeringWheelScript : MonoBehaviour
{
    internal Camera uiCamera;

    internal bool isPressed;

    const float MAX_ROTATION = 180.0f;

    float angleDelta;
    float zRotValue;
    UICamera.MouseOrTouch currentTouch;

    public float Steer
    {
        get
        {
            // E.g. zRotValue 90 gives -0.5, and -180 gives 1.
            return isPressed ? -zRotValue/MAX_ROTATION : 0f;
        }
    }
    
    void Start()
    {
        if (uiCamera == null)
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
    }

    void OnEnable()
    {
        isPressed = false;
    }

    void OnDisable()
    {
        isPressed = false;
    }

    void Update()
    { 

        if (isPressed)
        {
            // angleDelta keeps the offset between wheel and touch angles taken at press time, so
            // the wheel doesn't jump to the finger's angle.
            zRotValue += UtilParking.ShortAngleDifDeg(angleDelta + CurrentTouchAngle, zRotValue);
            
            // At a stop the offset is re-based on the current touch, so turning back moves the
            // wheel away from the stop at once.
            if(zRotValue < -MAX_ROTATION)
            {
                angleDelta = transform.eulerAngles.z - CurrentTouchAngle;
                zRotValue = -MAX_ROTATION;
            }else if(zRotValue > MAX_ROTATION)
            {
                angleDelta = transform.eulerAngles.z - CurrentTouchAngle;
                zRotValue = MAX_ROTATION;
            }
        }
        else
        {
            // Once released, the wheel loses 12% per frame; from 180 it is near 50 after 10 frames
            // (0.88^10 ≈ 0.28).
            zRotValue *= 0.88f;
        }
        
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, zRotValue);
    }

    void OnPress(bool isDown)
    {
        isPressed = isDown;

        if (isDown)
        {
            currentTouch = UICamera.currentTouch;
            angleDelta = transform.eulerAngles.z - CurrentTouchAngle;
        }
    }

    float CurrentTouchAngle
    {
        get
        {
            // Degrees of the vector from the touch to the wheel's screen centre, as given by Atan2
            // in the range -180 to 180.
            var pos = uiCamera.WorldToScreenPoint(transform.position);

            return Mathf.Rad2Deg * (Mathf.Atan2(pos.y - currentTouch.pos.y, pos.x - currentTouch.pos.x));
        }
    }
}
