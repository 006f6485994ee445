/*
 * Plays a frame animation on the UITexture of the same object by stepping through the textures
 * array at a fixed delay. Nothing advances until play sets a direction, and stop clears it. A
 * non-looping run halts at an end of the array and fires a one-shot callback.
 */
using UnityEngine;
using System;

public class FramesAnimation : MonoBehaviour {
	
	public float delay = 1f;
	public bool loop = true;
	public Texture[] textures;
	private bool mActive = true;
	
	UITexture target;
	float mDelta = 0f;
	int mIndex = 0;
	int direction;
	Action endAction;
	
	/// <summary>
	/// Editor menu action that orders frames by texture name, so frames named in sequence play in
	/// order.
	/// </summary>
	[ContextMenu("Sort Textures")]
	public void SortTextures ()
	{
		// A simple alphabetical sort works sufficiently well in most cases
		Array.Sort(textures, delegate(Texture x, Texture y) { return string.Compare(x.name, y.name); } );
	}
	void Start()
	{
		target = GetComponent<UITexture>();
	}
	void Update()
	{
		// Needs at least two frames and a nonzero direction, which is zero until play is first
		// called.
		if (mActive && textures.Length > 1 && direction != 0) {
			mDelta += RealTime.deltaTime;
			float rate = delay;
			if (rate <= mDelta) {
				// Keeps leftover time so the timing does not drift, but still advances at most one
				// frame per Update.
				mDelta = (rate > 0f) ? mDelta - rate : 0f;
				mIndex += direction;
				// A non-looping run also stops on landing at frame 0.
				if (mIndex >= textures.Length || mIndex < 0 || (mIndex == 0 && !loop)) {
					if (loop) {
						// Wraps the index, for example with 3 frames: 2 goes to 3 then 0, and 0
						// goes to -1 then 2.
						mIndex = mIndex <= 0 ? textures.Length - 1: 0;
					} else {
						mActive = false;
						if (endAction != null)
						{
							endAction();
							endAction = null;
						}
					}
				}
				mIndex = Mathf.Clamp(mIndex, 0, textures.Length - 1);
				target.mainTexture = textures[mIndex];
			}
		}
	}
	public void play(bool pDirection = true, Action pEndAction = null)
	{
		// The current frame is not reset, so playing resumes from where it stopped.
		direction = pDirection ? 1 : -1;
		mActive=  true;
		endAction = pEndAction;
	}
	public void stop()
	{
		direction = 0;
		mActive=  false;
		endAction = null;
	}
}
