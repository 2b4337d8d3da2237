// Stand-in for the Cover Shooter asset: the health, controller, camera and AI the scripts call.
using System;
using UnityEngine;

namespace CoverShooter
{
    public class CharacterHealth : MonoBehaviour
    {
        public float Health = 100;

        public void Deal(float amount)
        {
            Health = Math.Max(0, Health - amount);
        }
    }

    public class ThirdPersonController : MonoBehaviour
    {
        public int controls;
    }

    public class ThirdPersonCamera : MonoBehaviour
    {
        public Quaternion initAngle;
    }

    public class AIController : MonoBehaviour
    {
    }
}
