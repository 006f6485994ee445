using System;
using UnityEngine;

/// <summary>
/// A button whose click runs the action set from code.
/// </summary>
public class BaseUIButtonScript : MonoBehaviour
{
	public Action onClickAction;

	void OnClick()
	{
		if (!enabled) return;

		if (onClickAction != null)
		{
			onClickAction();
		}
	}
}
