// Stand-in for the CompleteProject sample asset: the player's gun that a vehicle turns off.
using UnityEngine;

namespace CompleteProject
{
    public class PlayerShooting : MonoBehaviour
    {
    }
}
