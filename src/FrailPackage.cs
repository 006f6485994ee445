/*
 * Fails the level once when this package hits anything other than another package or any part of a
 * car skin, such as the player's car carrying it.
 */
using UnityEngine;

public class FrailPackage : MonoBehaviour {
    bool destroyed;

    void OnEnable()
    {
        destroyed = false;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!destroyed)
        {
            // Only the first contact point of the collision is checked.
            var contact = collision.contacts[0];
            if (contact.otherCollider.gameObject.GetComponent<FrailPackage>() == null && contact.otherCollider.gameObject.GetComponentInParent<CarSkinElement>() == null)
            {
                if (CustomUnitySingleton<GameHud>.Instance.currentState == GameHud.ParkingState.Game)
                {
                    CustomUnitySingleton<GameHud>.Instance.setContinueFailPanel(3);
                }
                // Set even outside the Game state, so a package can trigger the fail only once per
                // enable.
                destroyed = true;
            }
        }
    }
}
