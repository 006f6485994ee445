/*
 * Holds only an assignable UISprite reference and has no behaviour of its own.
 */
using UnityEngine;

public class ButtonLabel : MonoBehaviour
{
	public UISprite sprite;
}
