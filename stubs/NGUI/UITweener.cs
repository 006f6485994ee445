// Stand-in for NGUI's tweens: UITweener (runs over game time), TweenAlpha and AnimationOrTween.Direction.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 1f;
	public int tweenGroup = 0;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted = false;
	float mWait = 0f;
	float mSign = 1f;
	float mFactor = 0f;

	public AnimationOrTween.Direction direction { get { return mSign < 0f ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward; } }

	/// <summary>
	/// This stub always plays once, linearly, on Time.deltaTime. NGUI's UITweener can also ignore
	/// time scale, loop or ping-pong, and shape the factor with an animation curve.
	/// </summary>
	void Update ()
	{
		float delta = Time.deltaTime;
		if (!mStarted)
		{
			mStarted = true;
			mWait = delay;
		}
		if (mWait > 0.0001f)
		{
			mWait -= delta;
			return;
		}
		mFactor += mSign * (duration > 0f ? delta / duration : 1000f);

		// The small margin lets a 0.5 s tween end on its 25th step of 0.02 s despite float sums.
		if (duration <= 0f || (mSign > 0f ? mFactor > 0.9999f : mFactor < 0.0001f))
		{
			mFactor = mSign > 0f ? 1f : 0f;
			Sample(mFactor, true);
			enabled = false;

			List<EventDelegate> temp = onFinished;
			onFinished = new List<EventDelegate>();
			EventDelegate.Execute(temp);
			foreach (EventDelegate ed in temp)
				if (ed != null && !ed.oneShot && !onFinished.Contains(ed)) onFinished.Add(ed);
		}
		else Sample(mFactor, false);
	}

	void OnDisable () { mStarted = false; }

	public void RemoveOnFinished (EventDelegate del) { onFinished.Remove(del); }

	public void Sample (float factor, bool isFinished) { OnUpdate(Mathf.Clamp01(factor), isFinished); }

	public void PlayForward () { Play(true); }

	public void PlayReverse () { Play(false); }

	public void Play (bool forward)
	{
		mSign = forward ? 1f : -1f;
		enabled = true;
	}

	public void ResetToBeginning ()
	{
		mStarted = false;
		mFactor = mSign < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	abstract protected void OnUpdate (float factor, bool isFinished);

	static public T Begin<T> (GameObject go, float duration) where T : UITweener
	{
		T comp = null;
		foreach (T t in go.GetComponents<T>())
			if (t.tweenGroup == 0) { comp = t; break; }
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mSign = 1f;
		comp.enabled = true;
		return comp;
	}

	public virtual void SetStartToCurrentValue () { }
	public virtual void SetEndToCurrentValue () { }
}

public class TweenAlpha : UITweener
{
	[Range(0f, 1f)] public float from = 1f;
	[Range(0f, 1f)] public float to = 1f;

	public float value
	{
		get
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.alpha;
			UIPanel p = GetComponent<UIPanel>();
			return p != null ? p.alpha : 1f;
		}
		set
		{
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.alpha = value;
			UIPanel p = GetComponent<UIPanel>();
			if (p != null) p.alpha = value;
		}
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	public override void SetStartToCurrentValue () { from = value; }
	public override void SetEndToCurrentValue () { to = value; }
}
