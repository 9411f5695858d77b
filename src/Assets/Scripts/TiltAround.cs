/*
 * Rolls the object about z with the device's sideways tilt. The tilt is clamped to ±0.12 and
 * written into the rotation's z component, and the object is levelled when the reading is exactly
 * zero.
 */
using UnityEngine;

public class TiltAround : MonoBehaviour
{

    private Quaternion localRotation;
    public float speed = 1f;

    void Start()
    {
        localRotation = transform.rotation;
    }

    void Update()
    {
        if(Input.acceleration.x>0 || Input.acceleration.x <0)
        {
            if (transform.rotation.z >= -0.12 && transform.rotation.z <= 0.12)
            {
                localRotation.z = Mathf.Clamp(Input.acceleration.x, -0.12f, 0.12f);
            }
            
        }

        if (Input.acceleration.x == 0f)
        {
            localRotation.z = 0.0f;
        }
        

        transform.rotation = localRotation;

    }
}
