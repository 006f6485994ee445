using UnityEngine;

/// <summary>
/// Popup closed by its cancel button.
/// </summary>
public class PurchaseFailed : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void clickCancel()
    {
        // DestroyImmediate removes the popup in the same frame.
        DestroyImmediate(this.gameObject);
    }
}
