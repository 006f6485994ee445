/*
 * Each car skin finds its own wheel, brake light, reverse light and centre-of-mass children by
 * fixed path names and exposes them read-only, so the physics car can use whichever skin is
 * active.
 */
using UnityEngine;

public class CarSkinElement : MonoBehaviour
{
	/// <summary>
	/// Fixed order: 0 front-left, 1 front-right, 2 back-left, 3 back-right; PlayerCar maps 0–1 to
	/// the front axle and 2–3 to the rear.
	/// </summary>
	Wheel[] wheels = new Wheel[4];

    private GameObject _brakeLights;
    private GameObject _reverseLights;
    private Transform _centerOfMass;

    public Wheel[] getWheels { get { return wheels; } }

    public GameObject brakeLights { get { return _brakeLights; } }
    public GameObject reverseLights { get { return _reverseLights; } }
    public Transform centerOfMass { get { return _centerOfMass; } }

    void Awake ()
	{
		// Transform.Find returns null for a missing path, so a skin without these exact children
		// throws here.
		wheels [0] = transform.Find ("Wheels/WheelFL").GetComponent<Wheel> ();
		wheels [1] = transform.Find ("Wheels/WheelFR").GetComponent<Wheel> ();
		wheels [2] = transform.Find ("Wheels/WheelBL").GetComponent<Wheel> ();
		wheels [3] = transform.Find ("Wheels/WheelBR").GetComponent<Wheel> ();

        _brakeLights = transform.Find("BrakeLights").gameObject;
        _reverseLights = transform.Find("ReverseLights").gameObject;
        _centerOfMass = transform.Find("COG");
	}
}
