// Stand-in for NGUI's widgets: UIRect with its AnchorPoint, UIWidget, UILabel, UISprite (UIAtlas, UISpriteData), UITexture, UIPanel, UIRoot.
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[System.Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;

		public void Set (Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public float alpha = 1f;
	public int width = 100;
	public int height = 100;

	public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

[System.Serializable]
public class UISpriteData
{
	public string name;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
	public bool invert = false;
	public float fillAmount = 1f;

	// Sprites here have no pixel size of their own, so the widget keeps its size.
	public void MakePixelPerfect () { }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : UIRect
{
	public float alpha = 1f;
}

public class UIRoot : MonoBehaviour
{
	public int activeHeight = 720;
}
