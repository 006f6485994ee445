/*
 * Shows one skin out of several and names its sprite from a prefix plus a number.
 */
using UnityEngine;

public class PackButton : MonoBehaviour
{

    public GameObject[] skins;
    public UISprite[] sprites;

    public string[] prefix;

    private int old = -1;

    // Use this for initialization
    void Awake()
    {
        for (int i = 0; i < skins.Length; i++)
        {
            skins[i].SetActive(false);
        }
    }

    /// <summary>
    /// i picks the skin, sprite and prefix, and index is appended to the prefix. old holds the last
    /// skin shown (-1 means none), so only that one is hidden before the new one is shown.
    /// </summary>
    public void setInstance(int i, int index)
    {
        if (old != -1)
        {
            skins[old].SetActive(false);
        }
        old = i;
        skins[i].SetActive(true);

        if (sprites[i] != null)
        {
            sprites[i].spriteName = prefix[i] + index;
        }
    }
}
