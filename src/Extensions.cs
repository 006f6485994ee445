using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Useful methods and/or shortcuts
/// </summary>
public static class Extensions {

	#region Transform Helper

	/// <summary>
	/// Sets the position x.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="newX">New x.</param>
	public static void setPositionX(this Transform t, float newX) {
		t.position = new Vector3(newX, t.position.y, t.position.z); //new position.
	}

	/// <summary>
	/// Sets the position y.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="newY">New y.</param>
	public static void setPositionY(this Transform t, float newY) {
		t.position = new Vector3(t.position.x, newY, t.position.z); //new position.
	}

	/// <summary>
	/// Sets the position z.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="newZ">New z.</param>
	public static void setPositionZ(this Transform t, float newZ) {
		t.position = new Vector3(t.position.x, t.position.y, newZ); //new position.
	}

	/// <summary>
	/// Sets the local position x.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="newX">New x.</param>
	public static void setLocalPositionX(this Transform t, float newX) {
		t.localPosition = new Vector3(newX, t.localPosition.y, t.localPosition.z); //new position.
	}

	/// <summary>
	/// Sets the local position y.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="newY">New y.</param>
	public static void setLocalPositionY(this Transform t, float newY) {
		t.localPosition = new Vector3(t.localPosition.x, newY, t.localPosition.z); //new position.
	}

	/// <summary>
	/// Sets the local position z.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="newZ">New z.</param>
	public static void setLocalPositionZ(this Transform t, float newZ) {
		t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, newZ); //new position.
	}

	/// <summary>
	/// Shift the position x.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="offsetX">Offset x.</param>
	public static void shiftPositionX(this Transform t, float offsetX) {
		t.position = new Vector3(t.position.x + offsetX, t.position.y, t.position.z); //new position.
	}

	/// <summary>
	/// Shift the position y.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="offsetY">Offset y.</param>
	public static void shiftPositionY(this Transform t, float offsetY) {
		t.position = new Vector3(t.position.x, t.position.y + offsetY, t.position.z); //new position.
	}

	/// <summary>
	/// Shift the position z.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="offsetZ">Offset z.</param>
	public static void shiftPositionZ(this Transform t, float offsetZ) {
		t.position = new Vector3(t.position.x, t.position.y, t.position.z + offsetZ); //new position.
	}

	/// <summary>
	/// Sets the euler x.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="newX">New x.</param>
	public static void setEulerX(this Transform t, float newX) {
		t.eulerAngles = new Vector3(newX, t.eulerAngles.y, t.eulerAngles.z); //new euler.
	}

	/// <summary>
	/// Sets the euler y.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="newY">New y.</param>
	public static void setEulerY(this Transform t, float newY) {
		t.eulerAngles = new Vector3(t.eulerAngles.x, newY, t.eulerAngles.z); //new euler.
	}

	/// <summary>
	/// Sets the euler z.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="newZ">New z.</param>
	public static void setEulerZ(this Transform t, float newZ) {
		t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y, newZ); //new euler.
	}

	/// <summary>
	/// Shift the euler x.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="offset">Offset.</param>
	public static void shiftEulerX(this Transform t, float offset) {
		t.eulerAngles = new Vector3(t.eulerAngles.x + offset, t.eulerAngles.y, t.eulerAngles.z); //new euler.
	}

	/// <summary>
	/// Shift the euler y.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="offset">Offset.</param>
	public static void shiftEulerY(this Transform t, float offset) {
		t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y + offset, t.eulerAngles.z); //new euler.
	}

	/// <summary>
	/// Shift the euler z.
	/// </summary>
	/// <param name="t">T.</param>
	/// <param name="offset">Offset.</param>
	public static void shiftEulerZ(this Transform t, float offset) {
		t.eulerAngles = new Vector3(t.eulerAngles.x, t.eulerAngles.y, t.eulerAngles.z + offset); //new euler.
	}
	#endregion

	#region Tween Helper
	/// <summary>
	/// Callback is cloned and the tween's own delay saved first, so the finish handler can fire the
	/// caller's action and then put the inspector delay back; a negative delay leaves it unchanged.
	/// </summary>
	public static void mPlay(this UITweener tween, bool forward = true, Action endCallback = null, bool reset = true, float delay = -1) {
		Action endCallbackSaved = endCallback != null ? (Action) endCallback.Clone() : null;
		var savedDelay = tween.delay;
		if (delay >= 0)
			tween.delay = delay;
		if (reset) {
			// Playing before ResetToBeginning sets the direction, so the reset snaps to the start
			// of that direction rather than the previous one.
			tween.Play(forward);
			tween.ResetToBeginning();
		}
		tween.Play(forward);
		// Added as a one-shot delegate, so it fires on the next finish only and is then dropped.
		EventDelegate.Add(tween.onFinished, () => {
			if (endCallbackSaved != null) endCallbackSaved();
			tween.delay = savedDelay;
		}, true);
	}

	/// <summary>
	/// Same as the other overload, but options come from a dictionary; "forward" and "reset"
	/// default to true, and the delay is never touched.
	/// </summary>
	public static void mPlay(this UITweener tween, Dictionary<string, object> props) {
		var forward = props.getProp("forward", true);
		var reset = props.getProp("reset", true);
		if (reset) {
			tween.Play(forward);
			tween.ResetToBeginning();
		}
		tween.Play(forward);
		// The value under "endCallback" is an EventDelegate.Callback, as playTween reads it too.
		var endCallback = props.getProp<EventDelegate.Callback>("endCallback", null);
		if (endCallback != null)
			EventDelegate.Add(tween.onFinished, endCallback, true);
	}

	/// <summary>
	/// Sets visible
	/// </summary>
	/// <param name="gObject">G object.</param>
	public static void setVisible(this GameObject gObject) {
		// I Actived the object
		gObject.SetActive(true);
		// color = wedget
		if (gObject.GetComponent<UIWidget>() != null) {
			gObject.GetComponent<UIWidget>().alpha = 1;
		}
		// wedget is panel
		if (gObject.GetComponent<UIPanel>() != null) {
			gObject.GetComponent<UIPanel>().alpha = 1;
		}
	}

	/// <summary>
	/// Sets the visible tween.
	/// </summary>
	/// <param name="gObject">G object.</param>
	/// <param name="value">If set to <c>true</c> value.</param>
	public static void setVisibleTween(this GameObject gObject, bool value) {
		// Get Tweeners
		var tween = gObject.GetComponent<UITweener>();
		// value and state
		if (value) {
			// tween exist && if it was disable or it was Re-entering
			if (!gObject.activeSelf || (tween.enabled && tween.direction == AnimationOrTween.Direction.Reverse)) {
				// Clears any pending hide callback, so a show that interrupts a running hide does
				// not deactivate the object when it finishes.
				tween.RemoveAllDelegates();
				playTween(gObject, true, null, false);
			}
			// value and state
		} else {
			// if tween exits
			if (gObject.activeSelf) {
				// state
				// if Exit tween hay otra entrada y si estaba desactivada y la voy a desactivar
				if ((tween.enabled && tween.direction == AnimationOrTween.Direction.Forward) || !tween.enabled) {
					// Only starts hiding when the tween is idle or showing, so a hide already
					// running is not restarted; the object is deactivated once the reverse
					// finishes.
					playTween(gObject, false, () => {
						gObject.SetActive(false);
					}, false);
				}
			}
		}
	}

	/// <summary>
	/// Removes all delegates and clear list
	/// </summary>
	public static void RemoveAllDelegates(this UITweener tweener) {
		// Only the first delegate goes through RemoveOnFinished; the list is then replaced
		// outright, which drops the rest.
		if (tweener.onFinished.Count > 0)
			tweener.RemoveOnFinished(tweener.onFinished[0]);
		tweener.onFinished = new List<EventDelegate>();
	}

	/// <summary>
	/// Plays the tween.
	/// </summary>
	/// <param name="gObject">G object.</param>
	/// <param name="forward">If set to <c>true</c> forward.</param>
	/// <param name="callback">Callback.</param>
	public static void playTween(this GameObject gObject, bool forward = true, Action callback = null, bool reset = true, int tweenIndex = -1, float delay = -1) {
		// I Activate gObject
		gObject.SetActive(true);
		// Is there a tweener
		var tweens = gObject.GetComponents<UITweener>();
		// With no tweens the callback runs at once, so callers always get it exactly once.
		if (tweens != null && tweens.Length > 0) {
			// If you have more than one in all prefabs
			foreach (UITweener tween in tweens) {
				// if index not is legal or The index is associated with this particular Tweener
				if (tweenIndex == -1 || tween.tweenGroup == tweenIndex) {
					// play
					tween.mPlay(forward, callback, reset, delay);
					// Only the first matching tween carries the callback, so it fires once even
					// when several tweens match.
					callback = null; // asigned null for don't do other time
				}
			}
			// if there isn't tween
		} else if (callback != null) {
			callback();
		}
	}

	/// <summary>
	/// Plays the tween.
	/// </summary>
	/// <param name="gObject">G object.</param>
	/// <param name="props">Properties.</param>
	public static void playTween(this GameObject gObject, Dictionary<string, object> props) {
		// I Activate gObject
		gObject.SetActive(true);
		// Is there a tweener
		var tweens = gObject.GetComponents<UITweener>();
		if (tweens != null && tweens.Length > 0) {
			var indexTween = props.getProp("indexTween", -1);
			// If you have more than one in all prefabs
			foreach (UITweener tween in tweens) {
				// if index not is legal or The index is associated with this particular Tweener
				if (indexTween == -1 || tween.tweenGroup == indexTween) {
					// play
					tween.mPlay(props);
					// Removed after the first matching tween so the callback is not attached
					// again; this changes the caller's dictionary.
					if (props.ContainsKey("endCallback"))
						props.Remove("endCallback");
				}
			}
		} else {
			//if there isn't tween
			var endCallback = props.getProp<EventDelegate.Callback>("endCallback", null);
			if (endCallback != null)
				endCallback();
		}
	}
	#endregion

	#region Dictionary helpers
	/// <summary>
	/// The cast throws if the stored value has a different type; a boxed int read as float fails,
	/// for example.
	/// </summary>
	public static T getProp<T>(this Dictionary<string, object> target, string prop, [Optional] T defaultObject) {
		return target.ContainsKey(prop) ? (T) target[prop] : defaultObject;
	}
	#endregion
}
