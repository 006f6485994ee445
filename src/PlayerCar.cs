/*
 * Builds the player's car from the skin chosen in the persistent DataManager. It activates that
 * skin alone, hands its four wheels to the Axles component and its centre-of-mass point to
 * CarDynamics. This runs each time the object is enabled.
 */
using UnityEngine;

public class PlayerCar : MonoBehaviour
{
	/// <summary>
	/// One group per car type; the car index picks a skin inside the group.
	/// </summary>
	[System.Serializable]
	public class CarCollection
	{
		public CarSkinElement[] c;
	}

	public CarCollection[] carsGroup;

	internal CarSkinElement currentSkin;

    private Axles axels;
    private CarDynamics carDynamics;


	void Awake ()
	{
		// Registers with the HUD early so level and police code can reach the player car.
		CustomUnitySingleton<GameHud>.Instance.playerCar = this;
	}

    void OnEnable()
	{
		// Both DataManager indices must be in range for carsGroup and its inner array.
		currentSkin = carsGroup [CustomUnitySingletonPersistent<DataManager>.Instance.currentCarType].c [CustomUnitySingletonPersistent<DataManager>.Instance.currentCar];

		for (int i = 0; i < carsGroup.Length; i++) 
		{
			for(int j = 0; j < carsGroup[i].c.Length; j++)
			{
				// Every other skin is deactivated, so only the selected one is visible.
				carsGroup [i].c [j].gameObject.SetActive (i == CustomUnitySingletonPersistent<DataManager>.Instance.currentCarType && j == CustomUnitySingletonPersistent<DataManager>.Instance.currentCar);
			}
		}

		// Components are looked up once and reused on later enables.
		axels = axels ?? GetComponent<Axles>();

		axels.frontAxle.leftWheel = currentSkin.getWheels[0];
		axels.frontAxle.rightWheel = currentSkin.getWheels[1];
		
		axels.rearAxle.leftWheel = currentSkin.getWheels[2];
		axels.rearAxle.rightWheel = currentSkin.getWheels[3];

		// Called after all four wheels are assigned so the axles see the new skin's wheels.
		axels.SetWheels();

        carDynamics = carDynamics ?? GetComponent<CarDynamics>();
        carDynamics.centerOfMass = currentSkin.centerOfMass;
    }
}
