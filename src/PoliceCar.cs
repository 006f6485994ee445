/*
 * Each police car checks every half second whether the player is within its radius while the game
 * is running, and fails the level if so. A static helper clears active cars near the player.
 */
using System.Collections;
using UnityEngine;

public class PoliceCar : MonoBehaviour
{
    private const float MIN_DISTANCE = 23f;

    void OnEnable()
    {
        // The period argument sets the check interval; each enable starts a new loop.
        StartCoroutine(CheckCarPosition(0.5f));
    }

    void OnDisable()
    {
        // Without this, a disabled car would keep checking the player's distance.
        StopAllCoroutines();
    }

    IEnumerator CheckCarPosition(float f)
    {
        while (true)
        {
            mUpdate();
            yield return new WaitForSeconds(f);
        }
    }

    void mUpdate()
    {
        // Distance test is inclusive: at exactly 23 units the level fails.
        if (CustomUnitySingleton<GameHud>.Instance.currentState == GameHud.ParkingState.Game && 
            Vector3.Distance(transform.position, CustomUnitySingleton<GameHud>.Instance.playerCar.transform.position) <= MIN_DISTANCE)
        {
            CustomUnitySingleton<GameHud>.Instance.setContinueFailPanel(2);
        }
    }

    /// <summary>
    /// Uses a radius 3 units wider than the fail radius, so cars just outside catch range are also
    /// removed, e.g. one 25 units away.
    /// </summary>
    public static void removeInRange()
    {
        if (CustomUnitySingleton<LevelContainer>.Instance.currentLevel.policeCarContainer != null)
        {
            foreach (var t in CustomUnitySingleton<LevelContainer>.Instance.currentLevel.policeCarContainer.policeCars)
            {
                if (t.gameObject.activeSelf && Vector3.Distance(t.position, CustomUnitySingleton<GameHud>.Instance.playerCar.transform.position) <= MIN_DISTANCE + 3)
                {
                    t.gameObject.SetActive(false);
                }
            }
        }
    }
}
