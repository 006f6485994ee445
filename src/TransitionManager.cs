using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controls the transition between scenes.
/// </summary>
public class TransitionManager : CustomUnitySingletonPersistent<TransitionManager>
{

	/// <summary>
	/// The transition prefab.
	/// </summary>
	public GameObject transitionPrefab;
	
	/// <summary>
	/// The tranistion object.
	/// </summary>
	private Transition _transition;

	/// <summary>
	/// Determines whether this instance is locked.
	/// </summary>
	internal bool isLocked;

	/// <summary>
	/// The end action.
	/// </summary>
	internal Action endCallback;


	/// <summary>
	/// Function called right after the object is enabled.
	/// </summary>
	private void Start()
	{
		// A callback set before this object starts runs once here and is then cleared, so it
		// cannot fire again from endTransition.
		if(endCallback != null)
		{
			endCallback();
			endCallback = null;
		}
	}

	/// <summary>
	/// Navigates to scene.
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	public void  navigateToScene(string sceneName, Dictionary<string, object> sceneParams = null) 
	{
		// While a transition is in progress, further navigation requests are ignored until
		// endTransition clears the lock.
		if (!isLocked) {
			isLocked = true;
			_transition = ((GameObject)Instantiate (transitionPrefab)).GetComponent<Transition> ();
			_transition.loadScene (sceneName);
		}
	}

	/// <summary>
	/// Ends the transition.
	/// </summary>
	public void endTransition()
	{
		// Unlocking comes before the callback so the callback may start another navigation.
		isLocked = false;
		if(endCallback != null)
		{
			endCallback();
			endCallback = null;
		}
	}
}
