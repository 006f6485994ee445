/*
 * Shows one of two more-games objects depending on the WebManager cobrand, and closes by
 * deactivating itself.
 */
using UnityEngine;

public class TutorialPanel : MonoBehaviour
{
    public GameObject moreGamesObject;
    public GameObject moreGamesObject2;

    void Start()
    {
        // For the three listed cobrands the first object is hidden and the optional second shown.
        // For any other cobrand only the second is hidden, and the first is left as set in the
        // scene.
        if (CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.fog
            || CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.myPlayYard
            || CustomUnitySingletonPersistent<WebManager>.Instance.cobrand == WebManager.Cobrands.y8
            )
        {
            moreGamesObject.SetActive(false);
            if (moreGamesObject2 != null)
            {
                moreGamesObject2.SetActive(true);
            }
        }
        else if (moreGamesObject2 != null)
        {
            moreGamesObject2.SetActive(false);
        }
    }

    public void clickExit()
    {
        this.gameObject.SetActive(false);
    }
}
