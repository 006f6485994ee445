/*
 * Declares an empty component with no behaviour of its own.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{
}
