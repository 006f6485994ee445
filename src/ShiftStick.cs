/*
 * Flips a bool on each press and passes it to the animator's "Up" parameter; a release does
 * nothing.
 */
using UnityEngine;

public class ShiftStick : MonoBehaviour
{
    public Animator animatorObject;
    public bool value = true;

    // Use this for initialization
    void Start()
    {

    }

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            value = !value;
            animatorObject.SetBool("Up", value);
        }
    }
}
