/*
 * A static flag, checked every frame, activates one pooled vehicle 200 units ahead of the bike, at
 * the bike's x and ground level.
 */
using UnityEngine;

public class VehicleInitializationScript : MonoBehaviour
{
    public static bool CallVehicleInitializer;

    // Update is called once per frame
    void Update()
    {
        if (CallVehicleInitializer)
        {
            // Cleared before the work, so one request places exactly one vehicle.
            CallVehicleInitializer = false;
            GameObject Bike = GameObject.Find("MotorBike");
            GameObject vehicle = ObjectPoolerScript.current.GetPooledObjectType1();
            vehicle.transform.position = new Vector3(Bike.transform.position.x, 0f, Bike.transform.position.z + 200f);
            vehicle.SetActive(true);
        }
    }
}
