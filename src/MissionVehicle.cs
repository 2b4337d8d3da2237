/*
 * Holds whether the vehicle may be used; MissionEvents sets it when the tank is filled.
 */
using UnityEngine;

public class MissionVehicle : MonoBehaviour
{
    public bool available;

    void Start()
    {
        
    }
    
    void Update()
    {
        
    }
}
