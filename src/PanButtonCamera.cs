/*
 * Turns drags on this widget into rotation of the CameraManager's touch-look camera. After
 * release, momentum keeps turning the camera and decays every physics step.
 */
using System;
using UnityEngine;

public class PanButtonCamera : MonoBehaviour
{
    bool isPresed = false;
    UICamera.MouseOrTouch currentTouch;

    Vector2 touchPosition;

    float speedX;
    float speedY;

    public float sensitivity = 0.02f;
    public float speedDefault = 0.1f;

    [Range(0.0f, 1.0f)]
    public float speedDamp = 0.96f;
    public float speedMultiply = 0.03f;

    void Start()
    {
    }

    void OnPress(bool isDown)
    {
        // While pressed, FixedUpdate reads the live touch stored here and measures movement from
        // touchPosition.
        isPresed = isDown;

        if (isDown)
        { 
            currentTouch = UICamera.currentTouch;
            touchPosition = currentTouch.pos;
        }
    }


    // Update is called once per frame
    void FixedUpdate()
    {
        // Momentum decays geometrically: with speedDamp 0.96 it falls to about 44% after 20 steps
        // (0.96^20 ≈ 0.44).
        speedX *= speedDamp;
        speedY *= speedDamp;

        if (isPresed)
        {
            CustomUnitySingleton<CameraManager>.Instance.touchLookCam.HandleRotationMovement(sensitivity * (currentTouch.pos.x - touchPosition.x), sensitivity * (currentTouch.pos.y - touchPosition.y));
            // Each step's drag delta is both applied and added to the momentum. touchPosition then
            // moves forward, so the next step sees only new movement.
            speedX += (currentTouch.pos.x - touchPosition.x);
            speedY += (currentTouch.pos.y - touchPosition.y);
            touchPosition = currentTouch.pos;
        }
        else
        {
            CustomUnitySingleton<CameraManager>.Instance.touchLookCam.HandleRotationMovement(sensitivity * speedX * speedMultiply, sensitivity * speedY * speedMultiply);
        }
    }
}
