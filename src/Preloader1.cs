/*
 * Plays the logo tween on start and loads GameScene when it completes.
 */
using UnityEngine;

public class Preloader1 : MonoBehaviour
{
    public GameObject logo;

    void Start()
    {
        logo.playTween(true, () => CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("GameScene"));
    }
}
