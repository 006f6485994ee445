// Stand-in for the AdMob plugin: a banner; it loads as soon as it is created.
using UnityEngine;

public class GoogleMobileAdBanner
{
	public bool IsLoaded = true;
	public bool ShowOnLoad;

	public void Show()
	{
		Debug.Log("AdMob: banner shown");
	}

	public void Hide()
	{
		Debug.Log("AdMob: banner hidden");
	}
}
