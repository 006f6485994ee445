// Stand-in for NGUI's UICamera: the host's touches (Press, Move, Release, Click) sent as OnPress/OnClick messages.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public GameObject pressed;
	}

	public delegate void OnScreenResize ();
	static public OnScreenResize onScreenResize;

	static public MouseOrTouch currentTouch = new MouseOrTouch();

	// Held touches, the last one on top: several can be held at once (a pedal and the wheel).
	static List<MouseOrTouch> mHeld = new List<MouseOrTouch>();

	static public GameObject pressed
	{
		get
		{
			mHeld.RemoveAll(t => t.pressed == null);
			return mHeld.Count > 0 ? mHeld[mHeld.Count - 1].pressed : null;
		}
	}

	static bool Ready ()
	{
		UICamera cam = Object.FindObjectOfType<UICamera>();
		return cam != null && cam.enabled;
	}

	static public bool Press (GameObject go, Vector2 pos)
	{
		if (!Ready()) return false;
		currentTouch = new MouseOrTouch();
		currentTouch.pos = pos;
		currentTouch.pressed = go;
		mHeld.Add(currentTouch);
		go.SendMessage("OnPress", true);
		return true;
	}

	static public bool Move (Vector2 pos)
	{
		if (!Ready() || pressed == null) return false;
		currentTouch = mHeld[mHeld.Count - 1];
		currentTouch.pos = pos;
		return true;
	}

	static public bool Release ()
	{
		if (!Ready() || pressed == null) return false;
		currentTouch = mHeld[mHeld.Count - 1];
		mHeld.RemoveAt(mHeld.Count - 1);
		currentTouch.pressed.SendMessage("OnPress", false);
		return true;
	}

	static public bool Click (GameObject go)
	{
		if (!Ready()) return false;
		currentTouch = new MouseOrTouch();
		go.SendMessage("OnPress", true);
		go.SendMessage("OnPress", false);
		go.SendMessage("OnClick");
		return true;
	}
}
