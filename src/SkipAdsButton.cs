using UnityEngine;

/// <summary>
/// Hides itself once ads are off; it is not shown again if ads return.
/// </summary>
public class SkipAdsButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.isShowingAds)
        {
            NGUITools.SetActive(this.gameObject, false);
        }
    }
}
