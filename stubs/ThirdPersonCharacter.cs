// Stand-in for the standard third-person character: physics (the host) sets m_IsGrounded.
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour
{
    public bool m_IsGrounded;

    public void Move(Vector3 move, bool crouch, bool jump)
    {
        transform.position += move;
    }
}
