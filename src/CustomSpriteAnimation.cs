/*
 * Plays an NGUI sprite animation by stepping a UISprite through the atlas sprites whose names
 * start with a prefix, sorted by name. Update moves one frame forward or back by direction each
 * time delay seconds of real time have built up. It also copies each frame to a UIButton's normal
 * sprite when the object has one. At either end it wraps when looping and otherwise stops, and in
 * both cases it can send onComplete to mGameObject. playForward, playReverse and stop set
 * direction and the active flag, and changing namePrefix rebuilds the frame list.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class CustomSpriteAnimation : MonoBehaviour
{
	public float delay = 1f;

	public int direction;

	public string mPrefix = string.Empty;

	public bool mLoop = true;

	public GameObject mGameObject;

	public string onComplete;

	private bool mActive = true;

	private readonly List<string> mSpriteNames = new List<string>();

	private UISprite mSprite;

	private float mDelta;

	private int mIndex;

	private UIButton buttonComponent;

	public bool setMakePixelPerfect = true;

	public int frames => mSpriteNames.Count;

	public float mDelay
	{
		get
		{
			return delay;
		}
		set
		{
			delay = value;
		}
	}

	public string namePrefix
	{
		get
		{
			return mPrefix;
		}
		set
		{
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}

	public bool loop
	{
		get
		{
			return mLoop;
		}
		set
		{
			mLoop = value;
		}
	}

	public bool isPlaying => mActive;

	private void Start()
	{
		RebuildSpriteList();
		buttonComponent = base.gameObject.GetComponent<UIButton>();
	}

	private void Update()
	{
		// Nothing plays with fewer than two frames or while direction is 0, which is the value
		// stop sets.
		if (!mActive || mSpriteNames.Count <= 1 || direction == 0)
		{
			return;
		}
		mDelta += RealTime.deltaTime;
		if (!(delay <= mDelta))
		{
			return;
		}
		// Leftover time carries into the next frame to keep the rate steady: with delay 0.1 and
		// 0.13 built up, 0.03 carries over. A delay of zero or less advances a frame on every
		// Update.
		mDelta = ((delay > 0f) ? (mDelta - delay) : 0f);
		mIndex += direction;
		// Index 0 ends a reverse play that does not loop; a looping one shows it and wraps after.
		if (mIndex >= mSpriteNames.Count || mIndex < 0 || (mIndex == 0 && !loop))
		{
			if (loop)
			{
				// A forward play wraps to frame 0, and a reverse play wraps to the last frame.
				mIndex = ((mIndex > 0) ? 0 : (mSpriteNames.Count - 1));
			}
			else
			{
				mActive = false;
			}
			if (mGameObject != null && onComplete != null)
			{
				mGameObject.SendMessage(onComplete);
			}
		}
		// Clamping holds a stopped, non-looping play on its end frame; for example, index 5 of 5
		// frames becomes 4.
		mIndex = Mathf.Clamp(mIndex, 0, mSpriteNames.Count - 1);
		mSprite.spriteName = mSpriteNames[mIndex];
		if (buttonComponent != null)
		{
			buttonComponent.normalSprite = mSpriteNames[mIndex];
		}
		if (setMakePixelPerfect)
		{
			mSprite.MakePixelPerfect();
		}
	}

	public void playForward()
	{
		direction = 1;
		mActive = true;
	}

	public void playReverse()
	{
		direction = -1;
		mActive = true;
	}

	public void stop()
	{
		direction = 0;
		mActive = false;
	}

	/// <summary>
	/// An empty prefix takes every sprite in the atlas.
	/// </summary>
	private void RebuildSpriteList()
	{
		if (mSprite == null)
		{
			mSprite = GetComponent<UISprite>();
		}
		mSpriteNames.Clear();
		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> spriteList = mSprite.atlas.spriteList;
			for (int i = 0, count = spriteList.Count; i < count; i++)
			{
				UISpriteData spriteData = spriteList[i];
				if (string.IsNullOrEmpty(mPrefix) || spriteData.name.StartsWith(mPrefix))
				{
					mSpriteNames.Add(spriteData.name);
				}
			}
			// Names are compared as text, so frame10 sorts before frame2 unless the numbers are
			// zero-padded.
			mSpriteNames.Sort();
		}
	}

	/// <summary>
	/// Returns to the first frame and resumes without changing direction. Unity also calls a public
	/// Reset when the component is added or reset in the Inspector.
	/// </summary>
	public void Reset()
	{
		mActive = true;
		mIndex = 0;
		if (mSprite != null && mSpriteNames.Count > 0)
		{
			mSprite.spriteName = mSpriteNames[mIndex];
			mSprite.MakePixelPerfect();
		}
	}
}
