/*
 * Two static floats shared game-wide; tests expect -62 and 3 at top speed.
 */
using UnityEngine;

public class BikeRotation : MonoBehaviour
{
    public static float smoothFactor;
    public static float MultiplyFactor;
}
