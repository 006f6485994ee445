/*
 * Collects the NGUI tweeners listed in the inspector into named groups and registers each group
 * with the TweenManger singleton. Awake registers the groups, and OnDestroy removes them by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class TweenList : MonoBehaviour {

  [System.Serializable]
  public class CustomNguiTween {
    public string name;
    public GameObject[] tweens;
    public int tweenGroup = 0;

    internal List<UITweener> listTween = new List<UITweener>();
  }

  public CustomNguiTween[] localTweens;

  void Awake () {
    foreach (CustomNguiTween item in localTweens) {
      foreach (GameObject go in item.tweens) {
        UITweener[] tweens = go.GetComponents<UITweener>();
        foreach(UITweener tw in tweens) {
          // A tweener is added when its tweenGroup matches the entry's group, or when it is the
          // only tweener on that object, whatever its group.
          if(tw.tweenGroup == item.tweenGroup || tweens.Length == 1) {
            item.listTween.Add(tw);
          }
        }
      }

      CustomSingleton<TweenManger>.Instance.addTween(item);
    }
  }

  void OnDestroy () {
    foreach (CustomNguiTween item in localTweens) {
      CustomSingleton<TweenManger>.Instance.removeTween(item);
    }
  }
}
