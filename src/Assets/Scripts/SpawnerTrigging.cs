using UnityEngine;

public class SpawnerTrigging : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {


    }
    
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// One-shot trigger: on player contact it requests vehicle initialization, then deactivates
    /// itself.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            VehicleInitializationScript.CallVehicleInitializer = true;
            gameObject.SetActive(false);
        }
    }
}
