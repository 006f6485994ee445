/*
 * When an OnClick message arrives, plays the named AudioController clip, but only if the component
 * is enabled, trigger is OnClick and an AudioController exists.
 */
using UnityEngine;

public class ButtonSound : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease
	}

	public Trigger trigger;

	public string audioClip = "Click";

	public void Start()
	{
	}

	private void OnClick()
	{
		if (base.enabled && trigger == Trigger.OnClick && SingletonMonoBehaviour<AudioController>.DoesInstanceExist())
		{
			AudioController.Play(audioClip);
		}
	}
}
