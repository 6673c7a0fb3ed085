/*
 * An empty component with no fields or engine methods of its own.
 */
using UnityEngine;

[System.Serializable]
public class WheelScript : MonoBehaviour
{
}
