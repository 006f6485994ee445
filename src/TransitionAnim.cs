/*
 * Two-step cover animation. startTransition shows the object, plays the background and then the
 * title tween, and runs the callback only after both. endTransitionAnim plays them out, then
 * notifies UserInterface and hides the object.
 */
using System;
using UnityEngine;

public class TransitionAnim : MonoBehaviour
{
    public GameObject backGameObject;
    public GameObject titleGameObject;
    
    // Use this for initialization
    void Start()
    {
    }

    public void startTransition(Action callBack)
    {
        this.gameObject.setVisible();
        backGameObject.playTween(true, () => titleGameObject.playTween(true,() => callBack()));
    }

    public void endTransitionAnim()
    {
        titleGameObject.playTween(false);

        backGameObject.playTween(false, () =>
        {
            CustomUnitySingleton<UserInterface>.Instance.endTransition();
            this.gameObject.SetActive(false);

        },true,-1,0.7f);
    }
}
