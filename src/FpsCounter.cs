using UnityEngine;

/// <summary>
/// Shows the mean frame rate over each half-second window on the UILabel on this object, coloured
/// red under 10, yellow under 30, green otherwise.
/// </summary>
public class FpsCounter : MonoBehaviour
{
    private float updateInterval = 0.5f;
    private float accum = 0.0f; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

    void Start()
    {
        timeleft = updateInterval;
    }
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Dividing by deltaTime gives this frame's rate, scaled by timeScale; at timeScale 0 every
        // sample is 0.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            float value = accum / frames;
            string format = System.String.Format("{0:F2} FPS", value);
            GetComponent<UILabel>().text = format;
            // Set color
            if (value < 10)
                GetComponent<UILabel>().color = Color.red;
            else if (value < 30)
                GetComponent<UILabel>().color = Color.yellow;
            else
                GetComponent<UILabel>().color = Color.green;

            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
