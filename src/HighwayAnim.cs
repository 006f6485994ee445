/*
 * Drives one piece of traffic. At Start it clones a random garageTraffic prefab as its child and
 * randomises pitch and base volume, then it moves forward at speed every frame. Twice a second it
 * destroys itself once it is farther than travelDistance from its parent. It plays its clip once,
 * the first time the camera comes within audioTriggerDistance. Its volume follows SoundManager's
 * soundVolume each frame.
 */
using UnityEngine;

public class HighwayAnim : MonoBehaviour
{
	private float distanceFromOrigin;

	private float distanceToCamera;

	public AudioSource audioSource;

	public float masterVolume;

	public float speed = 50f;

	public float travelDistance = 100f;

	public float audioTriggerDistance = 30f;

	private bool soundPlayed;

	public GameObject[] garageTraffic;

	private float initVolume;

	private void Start()
	{
		masterVolume = Mathf.Clamp01(masterVolume);
		// With masterVolume 0.8, the base volume falls between 0.56 and 1.04 before soundVolume
		// scales it.
		initVolume = Random.Range(0.7f, 1.3f) * masterVolume;
		audioSource.pitch = Random.Range(0.7f, 1.3f);
		InstantiateCar();
	}

	private void OnEnable()
	{
		InvokeRepeating("MeasureDist", Random.Range(0.1f, 1f), 0.5f);
	}

	private void OnDisable()
	{
		CancelInvoke("MeasureDist");
	}

	private void Update()
	{
		audioSource.volume = initVolume * CustomUnitySingletonPersistent<SoundManager>.Instance.soundVolume;
		base.transform.position += base.transform.rotation * Vector3.forward * speed * Time.deltaTime;
	}

	private void MeasureDist()
	{
		// Distance is measured from the parent, so the parent's position counts as the start of
		// the trip.
		distanceFromOrigin = Vector3.Distance(base.transform.parent.position, base.transform.position);
		if (distanceFromOrigin > travelDistance)
		{
			Object.Destroy(base.gameObject);
		}
		distanceToCamera = Vector3.Distance(Camera.main.transform.position, base.transform.position);
		if (distanceToCamera < audioTriggerDistance && !soundPlayed)
		{
			audioSource.PlayOneShot(audioSource.clip);
			soundPlayed = true;
		}
	}

	private void InstantiateCar()
	{
		(Object.Instantiate(garageTraffic[Random.Range(0, garageTraffic.Length)], base.transform.position, base.transform.rotation) as GameObject).transform.parent = base.transform;
	}
}
