// Stand-in for the Realistic Car Controller asset: the car's and the player's enter-exit parts.
using UnityEngine;

public class RCC_EnterExitCar : MonoBehaviour
{
    public bool isPlayerIn;
}

public class RCC_EnterExitPlayer : MonoBehaviour
{
}
