/*
 * Holds the countdown, progress bar and timer label, and hides the countdown each time it is
 * enabled.
 */
using UnityEngine;

public class ParkingBar : MonoBehaviour
{
    public GameObject countDownObject;
    public UIProgressBar progressBar;
    public UILabel timerLabel;

    void OnEnable()
    {
        countDownObject.SetActive(false);
    }
}
