/*
 * Gear stick that plays its sprite animation forward or in reverse on each press. locked blocks
 * further presses until the animation calls shiftComplete, named here as its completion handler.
 */
using UnityEngine;

public class ShiftStickButton : MonoBehaviour
{
	CustomSpriteAnimation mAnimation;
	bool locked=false;
	internal bool value=true;
	
    // Use this for initialization
    void Start()
    {
		 mAnimation = this.gameObject.GetComponent<CustomSpriteAnimation>();
		 mAnimation.mGameObject = this.gameObject;
		 mAnimation.onComplete="shiftComplete";
    }
	 

    void OnPress(bool isDown)
    {
        if (isDown && !locked)
		{
			locked=true;
			if(value)
			{
				mAnimation.playForward();
			}
			else
			{
				mAnimation.playReverse();
			}
			value=!value;
		}
    }
	
	public void shiftComplete()
	{
		locked=false;
	}
}
