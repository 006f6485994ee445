/*
 * Spins a car model around the vertical axis. Dragging turns it directly; after release it keeps
 * turning at a base rate plus a decaying momentum.
 */
using System;
using UnityEngine;

public class RotateCarButton : MonoBehaviour
{
    public Transform carTransform;

    bool isPresed = false;
    UICamera.MouseOrTouch currentTouch;

    Vector2 touchPosition;

    float speed;

    public float sensitivity = 0.1f;
    public float speedDefault = 0.6f;

    [Range(0.0f, 1.0f)]
    public float speedDamp = 0.96f;
    public float speedMultiply = 0.03f;

    void Start()
    {
    }

    void OnPress(bool isDown)
    {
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
        speed *= speedDamp;

        if (isPresed)
        {
            // The drag delta is negated, so a positive horizontal drag gives a negative angle
            // around Y.
            carTransform.Rotate(Vector3.up, -sensitivity * (currentTouch.pos.x - touchPosition.x));
            speed += (currentTouch.pos.x - touchPosition.x);
            touchPosition = currentTouch.pos;
        }
        else
        {
            // Idle spin per step is speedDefault plus the leftover momentum times speedMultiply;
            // e.g. a momentum of 100 adds 3 degrees to the 0.6 base.
            carTransform.Rotate(Vector3.up, -speedDefault - (speed * speedMultiply));
        }
    }
}
