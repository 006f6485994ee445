using UnityEngine;

/// <summary>
/// Tween the object's alpha.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Alpha")]
public class TweenAlphaCollector : UITweener
{
	[Range(0f, 1f)] public float from = 1f;
	[Range(0f, 1f)] public float to = 1f;

	/// <summary>
	/// The AlphaCollector lookup is made once, on first access to value.
	/// </summary>
	bool mCached = false;
	AlphaCollector collector;

	[System.Obsolete("Use 'value' instead")]
	public float alpha { get { return this.value; } set { this.value = value; } }

	void Cache ()
	{
		mCached = true;
		collector = GetComponent<AlphaCollector>();
	}

	/// <summary>
	/// Tween's current value.
	/// </summary>

	public float value
	{
		get
		{
			if (!mCached) Cache();
			// Requires an AlphaCollector on the same object.
			return collector.alpha;
		}
		set
		{
			if (!mCached) Cache();
			collector.alpha = value;
		}
	}

	/// <summary>
	/// Tween the value.
	/// </summary>

	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public TweenAlphaCollector Begin (GameObject go, float duration, float alpha)
	{
		// Starts from the collector's current alpha.
		TweenAlphaCollector comp = UITweener.Begin<TweenAlphaCollector>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		
		// A zero or negative duration jumps straight to the end value and disables the tween.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

	public override void SetStartToCurrentValue () { from = value; }
	public override void SetEndToCurrentValue () { to = value; }
}
