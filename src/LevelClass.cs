/*
 * Drives one level: it places the player at the start point, then walks through the ordered spots,
 * one at a time. Each spot is either a checkpoint, passed by coming close, or a parking place,
 * which needs the car held near the spot's position and heading for a set time. mUpdate must be
 * called repeatedly after initialize. It reports progress to the GameHud singleton, which also
 * holds the player car, and calls winGame after the last spot.
 */
using UnityEngine;

public class LevelClass : MonoBehaviour
{
    public enum LevelType { Money, Package, Chase };

    /// <summary>
    /// Radius in world units within which a checkpoint counts as reached.
    /// </summary>
    private const float MAX_DISTANCE_CHECK = 6;

    /// <summary>
    /// Position and heading slack (units, degrees) inside which the parking score stays zero.
    /// </summary>
    private const float MAX_DISTANCE_TO_PARK = 0.8f;
    private const float MAX_ROTATION_TO_PARK = 5;
    private const float MAX_VELOCITY_TO_PARK = 4;
    /// <summary>
    /// Seconds the car must stay in the parking zone.
    /// </summary>
    private const float TIME_TO_PARK = 5f;
    

    public LevelType levelType;
    public float[] timeLevel;
    public GameObject startPoint;

    public string[] textArray;

    public ParkingSpot[] parkingSpotArray;

    public GameObject currentCargoObject;

    /// <summary>
    /// Index into parkingSpotArray of the spot now being approached.
    /// </summary>
    internal int currentSpotIndex;

    internal bool isParking = false;

    float winTimer;
    /// <summary>
    /// Counts completed parking places only; selects the entry in textArray.
    /// </summary>
    int currentParkIndex = 0;

    public void initialize()
    {
        currentSpotIndex = 0;
        currentParkIndex = 0;
        isParking = false;

        for(int i = 0; i < parkingSpotArray.Length; i++)
        {
            // Only the first spot gets focus; the rest are shown as they are reached.
            parkingSpotArray[i].setFocus(i == 0);
        }

        if (currentCargoObject != null)
        {
            currentCargoObject.SetActive(true);
        }
        
        var t = startPoint.transform;
        game.playerCar.transform.position = t.position;
        game.playerCar.transform.eulerAngles = t.eulerAngles;

        CustomUnitySingleton<CameraManager>.Instance.autoCam.moveInstant();

        // May be null for levels without police; PoliceCar.removeInRange checks this.
        policeCarContainer = GetComponentInChildren<PoliceCarContainer>();
    }

    void OnDisable()
    {
        if(currentCargoObject!=null)
        {
            currentCargoObject.SetActive(false);
        }
    }


    public void mUpdate()
    {
        float distToSpot = Vector3.Distance(game.playerCar.transform.position, currentSpot.transform.position);
        float angleToSpot = Mathf.Abs(Mathf.DeltaAngle(game.playerCar.transform.eulerAngles.y, currentSpot.transform.eulerAngles.y));
        switch(currentSpot.type)
        {
            case ParkingSpot.ParkingSpotType.CheckPoint:

                if (distToSpot < MAX_DISTANCE_CHECK)
                {
                    if (currentSpotIndex == parkingSpotArray.Length - 1)
                    {
                        game.winGame();
                    }
                    else
                    {
                        goNextSpot();
                        game.hitCheckPoint();
                    }
                }

                break;
            case ParkingSpot.ParkingSpotType.ParkingPlace:
                // Score 0 = parked well, 1 = far off. Example: distance 1.1 and angle 6° give 0.05
                // + 0.033 = 0.083, below 0.1, so parking starts; distance 2 and angle 10° give 0.2
                // + 0.167 = 0.367.
                float parkDistance = Mathf.Clamp01(Mathf.Clamp01((distToSpot - MAX_DISTANCE_TO_PARK)/6f) + Mathf.Clamp01((angleToSpot - MAX_ROTATION_TO_PARK)/30f));
                if (parkDistance < 0.1f && !isParking)
                {
                    isParking = true;
                    winTimer = TIME_TO_PARK;
                }
                // A score of exactly 0.1 neither starts nor cancels parking.
                if (parkDistance > 0.1f && isParking)
                {
                    isParking = false;
                }
                // The timer plus one is passed even when not parking, so it then holds the last
                // value reached.
                game.closeToPark(parkDistance, isParking, winTimer + 1);
                if (isParking)
                {
                    winTimer -= Time.deltaTime;
                    if (winTimer <= 0)
                    {
                        currentParkIndex++;
                        isParking = false;
                        // Resets the HUD's parking display to "far" before moving on.
                        game.closeToPark(1, false, 1f);
                        // The last-index check keeps goNextSpot from running past the array.
                        if (currentSpotIndex == parkingSpotArray.Length - 1)
                        {
                            game.winGame();
                        }
                        else
                        {
                            goNextSpot();
                            game.hitParkSpot();
                        }
                    }
                }
                break;
        }

    }

    public void goNextSpot()
    {
		GameObject oldSpot = currentSpot.gameObject;
        // The old spot is hidden only after its tween ends, while the index moves on at once.
        oldSpot.playTween(false, () =>
            {
                oldSpot.SetActive(false);
            });
		
		currentSpotIndex++;

        currentSpot.setFocus(true);
    }

    public ParkingSpot currentSpot
    {
        get { return parkingSpotArray[currentSpotIndex]; }
    }

    public GameHud game
    {
        get
        {
            return CustomUnitySingleton<GameHud>.Instance;
        }
    }

    /// <summary>
    /// Throws if more parking places are completed than textArray holds.
    /// </summary>
    public string getCurrentText()
    {
        return textArray[currentParkIndex];
    }

    internal PoliceCarContainer policeCarContainer;
}
