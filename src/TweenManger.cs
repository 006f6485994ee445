/*
 * Keeps a name-keyed registry of tween groups, which TweenList fills and empties. Callers play a
 * whole group by name, either restarting it or continuing it from its current state.
 */
using System.Collections.Generic;
using UnityEngine;

public class TweenManger : CustomSingleton<TweenManger> {

  private Dictionary<string, TweenList.CustomNguiTween> tweens = new Dictionary<string, TweenList.CustomNguiTween>();
	// Use this for initialization
	void Start () {
	
	}

  public void addTween (TweenList.CustomNguiTween customTween) {
    // Entries with a null or empty name are neither registered nor removed.
    if(!string.IsNullOrEmpty(customTween.name)) {
      // With a duplicate name, the first entry is kept and the new one is only logged.
      if(!tweens.ContainsKey(customTween.name)) {
        tweens.Add(customTween.name, customTween);
      } else {
        Debug.LogError("There is another tween with the same name");
      }
    }
  }

  public void removeTween (TweenList.CustomNguiTween customTween) {
    if(!string.IsNullOrEmpty(customTween.name)) {
      if(tweens.ContainsKey(customTween.name)) {
        tweens.Remove(customTween.name);
      }
    }
  }

  /// <summary>
  /// An unknown name does nothing.
  /// </summary>
  public void playForward (string name) {
    if(tweens.ContainsKey(name)) {
      foreach (UITweener item in tweens[name].listTween) {
        // A tweener already heading forward is reset to its start, so it replays from the
        // beginning. One heading in reverse turns around from where it is.
        if(item.direction == AnimationOrTween.Direction.Forward) {
          item.ResetToBeginning();
        }
        item.PlayForward();
      }
    }
  }

  public void playReverse (string name) {
    if(tweens.ContainsKey(name)) {
      foreach (UITweener item in tweens[name].listTween) {
        if(item.direction == AnimationOrTween.Direction.Reverse) {
          item.ResetToBeginning();
        }
        item.PlayReverse();
      }
    }
  }

  /// <summary>
  /// Unlike playForward, nothing is reset, so each tweener continues forward from its current
  /// point.
  /// </summary>
  public void continueForward (string name) {
    if(tweens.ContainsKey(name)) {
      foreach (UITweener item in tweens[name].listTween) {
        item.PlayForward();
      }
    }
  }

  public void continueReverse (string name) {
    if(tweens.ContainsKey(name)) {
      foreach (UITweener item in tweens[name].listTween) {
        item.PlayReverse();
      }
    }
  }
}
