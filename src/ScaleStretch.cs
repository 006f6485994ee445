using UnityEngine;

/// <summary>
/// Simple script that will resize the attached sprite based on the screen's dimensions.
/// Useful for backgrounds that have to span the entire screen, yet still retain the proper aspect ratio.
/// </summary>

[ExecuteInEditMode]
public class ScaleStretch : MonoBehaviour
{
	public UIRoot mRoot;
	public Camera mCamera;
	/// <summary>
	/// Design size of the sprite; a zero component turns Update into a no-op, which also avoids
	/// dividing by zero.
	/// </summary>
	public Vector2 panelRect;
	public Vector2 cameraRect;
	public bool runOnlyOnce = false;
	
	bool mStarted = false;

	void Awake ()
	{
		UICamera.onScreenResize += ScreenSizeChanged;
	}
	
	void OnDestroy()
	{
		UICamera.onScreenResize -= ScreenSizeChanged;
	}
	
	/// <summary>
	/// Only reruns after start when runOnlyOnce has disabled Update, so resizes still rescale.
	/// </summary>
	void ScreenSizeChanged () { if (mStarted && runOnlyOnce) { enabled = true; Update(); } }

	void Start ()
	{
		if (mCamera == null) mCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		if (mRoot == null) mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
		Update(); 
		mStarted = true;
	}

	void Update ()
	{
		if (!enabled || panelRect.x == 0 || panelRect.y == 0) return;

        cameraRect = new Vector2(mCamera.pixelRect.width, mCamera.pixelRect.height);

		float aspect1 = cameraRect.x / cameraRect.y;
		float aspect2 = panelRect.x / panelRect.y;
		
		float scale;
		// Picks the scale that covers the screen: a wider screen than panel matches width,
		// otherwise height.
		if (aspect2 < aspect1){
			scale = cameraRect.x / panelRect.x;
		}else{
			scale = cameraRect.y / panelRect.y;
		}
		
		// Converted from pixels to UIRoot units. Example: 1920x1080 screen, 1024x768 panel,
		// activeHeight 720 gives 1.875*720/1080 = 1.25.
		scale = scale * mRoot.activeHeight / cameraRect.y;
		
		transform.localScale = new Vector3(scale, scale, scale);

		// Stays live in the editor so the scale follows edits there.
		if (runOnlyOnce && Application.isPlaying) enabled = false;
	}
}
