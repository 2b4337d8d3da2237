// Stand-in for the Unity engine: the built-in components, with just their fields.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    /// <summary>
    /// Local values are offsets from the parent; world values add the parent's.
    /// </summary>
    public class Transform : Component
    {
        public Transform parent { get; set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Transform root => parent ? parent.root : this;
        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 position
        {
            get { return parent ? parent.position + localPosition : localPosition; }
            set { localPosition = parent ? value - parent.position : value; }
        }

        public Quaternion rotation
        {
            get { return parent ? Quaternion.Euler(parent.eulerAngles + localRotation.eulerAngles) : localRotation; }
            set { localRotation = parent ? Quaternion.Euler(value.eulerAngles - parent.eulerAngles) : value; }
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            // relativeTo is ignored, and the angles are simply added to the local Euler angles; in
            // Unity, Space.World turns about the world axes.
            localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double yaw = Math.Atan2(d.x, d.z) * 180 / Math.PI;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
            rotation = Quaternion.Euler((float)pitch, (float)yaw, 0);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public bool useGravity = true;

        /// <summary>
        /// Pushes away from the point, less the farther the body is, nothing beyond the radius; the
        /// upwards modifier lifts the push.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 away = transform.position - explosionPosition;
            float falloff = 1 - away.magnitude / explosionRadius;
            if (isKinematic || falloff <= 0)
                return;
            away.y += upwardsModifier;
            velocity += away.normalized * explosionForce * falloff;
        }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // Tests only the distance to each collider's transform position and ignores the
            // collider's shape, where Unity tests the collider's volume.
            return Host.objects.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<Collider>())
                .Where(c => (c.transform.position - position).magnitude <= radius).ToArray();
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying never goes back to false here; in Unity it does when the clip ends.
            isPlaying = true;
            Console.WriteLine("[sound] " + (clip ? clip.name : "none") + " on " + name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("[sound] " + clip.name + " at " + position.x + ", " + position.y + ", " + position.z);
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
    }

    public class Light : Behaviour
    {
    }

    public class LensFlare : Behaviour
    {
    }

    public class EllipsoidParticleEmitter : Component
    {
        public bool emit = true;
        public Vector3 worldVelocity;
    }
}
