/*
 * While enabled, repeatedly clones a random Cars prefab at this object's position and rotation,
 * and parents each clone here.
 */
using UnityEngine;

public class CarSpawner : MonoBehaviour {

    public GameObject[] Cars;
    public float spawnFrequency=1f;

    private void OnEnable()
    {
        spawnFrequency = Mathf.Clamp01(spawnFrequency);
        // The interval is fixed each time the component is enabled; a frequency of 1 gives 1 to 6
        // seconds.
        InvokeRepeating("SpawnCar", 0, 1f / spawnFrequency * Random.Range(1f,6f));
    }

    private void OnDisable()
    {
        CancelInvoke("SpawnCar");
        StopAllCoroutines();
    }
    private void SpawnCar()
    {
        GameObject car = Instantiate(Cars[Random.Range(0,Cars.Length)], transform.position, transform.rotation) as GameObject;
        car.transform.parent = transform;
    }
}
