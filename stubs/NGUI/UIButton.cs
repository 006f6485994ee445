// Stand-in for NGUI's controls: UIButton, UIToggle, UIProgressBar, UIScrollView, UITable.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public string normalSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick ()
	{
		if (enabled && isEnabled) EventDelegate.Execute(onClick);
	}
}

public class UIToggle : MonoBehaviour
{
	[SerializeField] bool mValue = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public bool value
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			EventDelegate.Execute(onChange);
		}
	}

	void OnClick ()
	{
		if (enabled) value = !value;
	}
}

public class UIProgressBar : MonoBehaviour
{
	public float value = 1f;
}

public class UIScrollView : MonoBehaviour
{
	// One unit of scroll moves the content 100 pixels; a positive one shows what lies above.
	public void Scroll (float delta)
	{
		transform.localPosition += new Vector3(0f, -delta * 100f, 0f);
	}
}

public class UITable : MonoBehaviour
{
	public int columns = 0;

	// Active children in a grid of columns (0: one row), each cell as big as its widget.
	public void Reposition ()
	{
		List<Transform> list = GetChildList();
		float x = 0f, y = 0f, rowHeight = 0f;
		for (int i = 0; i < list.Count; i++)
		{
			UIWidget w = list[i].GetComponent<UIWidget>();
			Vector2 size = w != null ? w.localSize : Vector2.zero;
			list[i].localPosition = new Vector3(x, y, 0f);
			x += size.x;
			rowHeight = Mathf.Max(rowHeight, size.y);
			if (columns > 0 && (i + 1) % columns == 0)
			{
				x = 0f;
				y -= rowHeight;
				rowHeight = 0f;
			}
		}
	}

	public List<Transform> GetChildList ()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (t.gameObject.activeSelf) list.Add(t);
		}
		return list;
	}
}
