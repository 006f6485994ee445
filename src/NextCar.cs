/*
 * IMGUI screen that cycles through car objects, keeping one active at a time. A second button
 * loads GameScene through the TransitionManager singleton.
 */
using UnityEngine;

public class NextCar : MonoBehaviour
{
    public GameObject[] cars;

    int i;

    void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height - 70, 200, 50), "ChangeCar"))
        {
            SelectNext();
        }

        if (GUI.Button(new Rect(100, 70, 200, 50), "Go to City"))
        {
            clickStart();
        }
    }

    // Use this for initialization
    void Start()
    {
        i = 0;
        // Deactivates every car and then activates the first; i is reset to 0 so SelectNext starts
        // from there. An empty array throws at cars[0].
        while (i <= cars.Length - 1)
        {
            cars[i].gameObject.SetActive(false);
            i++;
        }
        cars[0].gameObject.SetActive(true);
        i = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SelectNext()
    {
        cars[i].gameObject.SetActive(false);

        // Wraps from the last index back to 0, e.g. with 3 cars the order is 0, 1, 2, 0.
        if (i == (cars.Length - 1))
        {
            i = 0;
        }
        else
        {
            i += 1;
        }

        cars[i].gameObject.SetActive(true);
    }

    public void clickStart()
    {
        CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("GameScene", null);
    }
}
