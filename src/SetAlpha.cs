/*
 * Sets the UIWidget alpha on Awake. If onEnable is set, it does so again on every enable and
 * replays any UITweener forward.
 */
using System;
using UnityEngine;

public class SetAlpha : MonoBehaviour
{

    [Range(0.0f, 1.0f)]
    public float alpha;
    public bool onEnable;


    // Use this for initialization
    void Awake()
    {
        this.gameObject.GetComponent<UIWidget>().alpha = alpha;
    }

    void OnEnable()
    {
        if (onEnable)
        {
            this.gameObject.GetComponent<UIWidget>().alpha = alpha;

            if (GetComponent<UITweener>())
            {
                GetComponent<UITweener>().mPlay(true);
            }
        }
    }
}
