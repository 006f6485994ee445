/*
 * Draws a minimap centred on the player car. Each frame it reads the car from the GameHud
 * singleton and stores its transform and heading in centerTransform and centerAngle. It then
 * rotates and shifts the map sprite and places the target-spot and police icons relative to the
 * car. getCoordIcon relies on those two fields being set earlier in the same frame. Police icons
 * are created and destroyed as needed in policeIcons, keyed by car transform, and all of them are
 * cleared whenever the panel is re-enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinimapPanel : MonoBehaviour
{
    public Transform forwardPanel;
    public Transform borderSprite;
    public Transform mapSprite;

    public Transform[] icons;
    public GameObject policeIconPrefab;
    /// <summary>
    /// World-to-map scale that turns world X/Z units into panel units; both the map scroll and
    /// every icon position are multiplied by it.
    /// </summary>
    public float ratioPan;
    public Vector2 offsetPan;
    public float offsetIcons = 10f;

    Dictionary<Transform, GameObject> policeIcons =
        new Dictionary<Transform, GameObject>();

    UIWidget widget;
    float limitIcons;
    Transform centerTransform;
    Vector2 centerAngle;


    void Start()
    {
        widget = GetComponent<UIWidget>();
        // Radius in panel units at which icons are clamped and police icons are dropped: half the
        // widget width minus offsetIcons, e.g. width 200 and offset 10 give 90.
        limitIcons = widget.localSize.x / 2 - offsetIcons;
    }

    void OnEnable()
    {
        foreach (var policeIcon in policeIcons.Values)
        {
            Destroy(policeIcon);
        }
        // The old icon objects are destroyed before the map is replaced, so no entry can point at
        // an icon from an earlier session.
        policeIcons = new Dictionary<Transform, GameObject>();
    }

    // Update is called once per frame
    void Update()
    {
        centerTransform = CustomUnitySingleton<GameHud>.Instance.playerCar.transform;
        // Heading as (cos, sin) of the Y rotation, used as a 2D rotation matrix both here and in
        // getCoordIcon.
        centerAngle = new Vector2(Mathf.Cos(centerTransform.eulerAngles.y * Mathf.Deg2Rad), Mathf.Sin(centerTransform.eulerAngles.y * Mathf.Deg2Rad));

        var pos2 = new Vector2(
            centerTransform.position.x * ratioPan + offsetPan.x,
            centerTransform.position.z * ratioPan + offsetPan.y);

        mapSprite.setEulerZ(centerTransform.eulerAngles.y);
        // Rotates the scaled position by the heading: x' = x·cos − y·sin and y' = x·sin + y·cos.
        // At heading 0 pos2 is unchanged; at 90 degrees (cos 0, sin 1) the point (1, 0) becomes
        // (0, 1).
        mapSprite.setLocalPositionX(pos2.x * centerAngle.x - pos2.y * centerAngle.y);
        mapSprite.setLocalPositionY(pos2.x * centerAngle.y + pos2.y * centerAngle.x);

        if (borderSprite != null)
        {
            borderSprite.setEulerZ(centerTransform.eulerAngles.y);
        }

        // Only one of the two spot icons is shown, chosen by the current spot type; any other type
        // leaves both icons as they were.
        switch (CustomUnitySingleton<GameHud>.Instance.currentLevel.currentSpot.type)
        {
            case ParkingSpot.ParkingSpotType.CheckPoint:
                icons[0].gameObject.SetActive(false);
                icons[1].gameObject.SetActive(true);
                break;
            case ParkingSpot.ParkingSpotType.ParkingPlace:
                icons[0].gameObject.SetActive(true);
                icons[1].gameObject.SetActive(false);
                break;
        }

        icons[0].transform.localPosition = getCoordIcon(CustomUnitySingleton<GameHud>.Instance.currentLevel.currentSpot.transform.position);
        icons[1].transform.localPosition = getCoordIcon(CustomUnitySingleton<GameHud>.Instance.currentLevel.currentSpot.transform.position);

        if (CustomUnitySingleton<LevelContainer>.Instance.currentLevel.policeCarContainer != null)
        {
            foreach (var policeCar in CustomUnitySingleton<LevelContainer>.Instance.currentLevel.policeCarContainer.policeCars)
            {
                // Distance in map units. An icon is created when a car comes inside limitIcons,
                // and removed when the car leaves that radius or its object is deactivated.
                var dis = Mathf.Abs(Vector3.Distance(policeCar.transform.position, centerTransform.position) * ratioPan);
                if (dis < limitIcons && !policeIcons.ContainsKey(policeCar))
                {
                    policeIcons[policeCar] = (GameObject)Instantiate(policeIconPrefab);
                    policeIcons[policeCar].transform.parent = forwardPanel;
                    policeIcons[policeCar].transform.localScale = Vector3.one;
                }

                if ((dis > limitIcons || !policeCar.gameObject.activeSelf) && policeIcons.ContainsKey(policeCar))
                {
                    Destroy(policeIcons[policeCar]);
                    policeIcons.Remove(policeCar);
                }
            }

            foreach (var policeCar in policeIcons.Keys)
            {
                policeIcons[policeCar].transform.localPosition = getCoordIcon(policeCar.transform.position);
            }
        }
    }


    Vector3 getCoordIcon(Vector3 objectPos)
    {
        // Scaled offset taken as player minus object, not object minus player.
        var pos = new Vector2(
            (centerTransform.position.x - objectPos.x) * ratioPan,
            (centerTransform.position.z - objectPos.z) * ratioPan);

        var pos2 = new Vector2(pos.x * centerAngle.x - pos.y * centerAngle.y, pos.x * centerAngle.y + pos.y * centerAngle.x);

        // Converts the offset to polar form and caps its length at limitIcons, so a far target
        // sits on the rim in the right direction; e.g. (120, 0) with a limit of 90 becomes (90,
        // 0).
        var l = Mathf.Clamp(pos2.magnitude, 0, limitIcons);
        var angle = Mathf.Atan2(pos2.y, pos2.x);

        return new Vector3(l * Mathf.Cos(angle), l * Mathf.Sin(angle));
    }
}
