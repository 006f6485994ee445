/*
 * Traffic light that shows one lamp per state and turns its collider on for yellow and red.
 */
using UnityEngine;

public class SemBase : MonoBehaviour {

    public ActiveCollider mCollider;
    public GameObject green;
    public GameObject yellow;
    public GameObject red;

    int state = 1;

    void Awake()
    {
        // Every light starts red, overriding the field's initial value of 1.
        State = 3;
    }

    public int State
    {
        get
        {
            return state;
        }
        // Everything is switched off first, so a value other than 1–3 leaves all lamps dark and
        // the collider off.
        set
        {
            green.SetActive(false);
            yellow.SetActive(false);
            red.SetActive(false);
            mCollider.isActive = false;
            state = value;
            switch (value)
            {
                case 1:
                    green.SetActive(true);
                    mCollider.isActive = false;
                    break;
                case 2:
                    yellow.SetActive(true);
                    mCollider.isActive = true;
                    break;
                case 3:
                    red.SetActive(true);
                    mCollider.isActive = true;
                    break;
            }
        }
    }
}
