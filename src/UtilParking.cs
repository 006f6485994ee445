/*
 * Static helpers for material alpha, angle wrapping, time formatting, opening URLs and copying
 * NGUI anchor points.
 */
using UnityEngine;

public static class UtilParking {

	public static void SetAlpha(GameObject gameObj, float alphaValue){
        // Reading renderer.material gives this renderer its own material instance, so objects
        // sharing the material stay unchanged.
        Material tempMaterial = gameObj.renderer.material;
        Color tempColor = tempMaterial.color;
        tempColor.a = alphaValue;
        tempMaterial.color = tempColor;
    }
	
	public static float NormalizeAngleDeg(float value){
		float angleRad = value * Mathf.Deg2Rad;
		// Atan2 of sine and cosine maps any angle into the -180 to 180 range; 270 becomes -90.
		return Mathf.Atan2 (Mathf.Sin (angleRad), Mathf.Cos(angleRad)) * Mathf.Rad2Deg;
	}
	
	public static float ShortAngleDifDeg(float val1, float val2){
		// For example, 10 and 350 give 20, not -340.
		return NormalizeAngleDeg(val1 - val2);
	}
	
	public static string FormatSeconds(float time)
	{
	   // Minutes, seconds and hundredths; 75.25 gives 01:15:25.
	   return string.Format("{0:D2}:{1:D2}:{2:D2}",((int)time/60), ((int)time%60), ((int)(time*100) % 100));
	}
	
	public static void OpenURL(string url){
		Debug.Log("Open Url: "+url);
		if(Application.isWebPlayer){
			// Backslashes and quotes are escaped and line breaks removed so the url stays inside
			// the JavaScript string literal; null becomes empty.
			string safeUrl = (url ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "").Replace("\r", "");
			Application.ExternalEval("window.location='"+safeUrl+"';");
		}else{		
			Application.OpenURL (url);
		}	
	}
	
	public static UIRect.AnchorPoint cloneAnchor(UIRect.AnchorPoint mAnchorPoint){
		UIRect.AnchorPoint anchorPoint = new UIRect.AnchorPoint();
		// Copies target, relative and absolute into a new AnchorPoint.
		anchorPoint.Set(mAnchorPoint.target, mAnchorPoint.relative, mAnchorPoint.absolute);
		return anchorPoint;
	}
}
