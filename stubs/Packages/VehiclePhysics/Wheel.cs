// Stand-in for the vehicle physics package: a wheel; its parts are its children.
using UnityEngine;

public class Wheel : MonoBehaviour
{
}
