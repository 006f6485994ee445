/*
 * Plays the frame animation, then the object's tween, and only then loads GameScene through
 * TransitionManager.
 */
using UnityEngine;

public class Preloader : MonoBehaviour
{
    public GameObject animationObject;

    void Start()
    {
        animationObject.GetComponent<FramesAnimation>().play(true,
            () => animationObject.playTween(true, 
                () => CustomUnitySingletonPersistent<TransitionManager>.Instance.navigateToScene("GameScene"))
            );
    }

}
