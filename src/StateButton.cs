/*
 * Button view with an active and an inactive look, switched by IsActive. Its label and star
 * sprites are named by a prefix plus a number.
 */
using UnityEngine;

public class StateButton : MonoBehaviour
{
    public GameObject activeObject;
    public GameObject inactiveObject;

    public UISprite labelSprite;
    public UISprite labelSprite2;

    public UISprite stars;

    public string prefix;
    public string prefix2;

    public string prefixStars;

    [SerializeField]
    bool isActive = true;

    /// <summary>
    /// The setter shows one object and hides the other, skipping either if null. The serialized
    /// value is not applied to the objects until the setter runs.
    /// </summary>
    public bool IsActive
    {
        set
        {
            isActive = value;
            if (activeObject != null)
            {
                activeObject.SetActive(value);
            }
            if (inactiveObject != null)
            {
                inactiveObject.SetActive(!value);
            }
        }
        get
        {
            return isActive;
        }
    }


    public void setIndex(int i)
    {
        if (labelSprite != null)
        {
            labelSprite.spriteName = prefix + i;
        }
        if (labelSprite2 != null)
        {
            labelSprite2.spriteName = prefix2 + i;
        }
    }

    /// <summary>
    /// Zero hides the star sprite; any other value shows the sprite named prefixStars plus the
    /// number, e.g. 3 gives prefixStars + "3".
    /// </summary>
    public void setStars(int i)
    {
        if (i != 0)
        {
            stars.enabled = true;
            stars.spriteName = prefixStars + i;
        }
        else
        {
            stars.enabled = false;
        }
    }

    // Use this for initialization
    void Start()
    {
    }
}
