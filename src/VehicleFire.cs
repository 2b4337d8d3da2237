/*
 * Turns off the player shooting component when the scene starts.
 */
using UnityEngine;

public class VehicleFire : MonoBehaviour
{
    public CompleteProject.PlayerShooting playerShooting;

    void Start()
    {
        playerShooting.enabled = false;
    }

    void Update()
    {
        
    }
}
