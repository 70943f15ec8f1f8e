// Stand-in for the Unity components that the scripts use: NavMeshAgent (moves straight toward its
// destination), Animator (keeps SetBool values), Renderer, Collider (a small sphere) with
// Physics.Raycast, and UnityEngine.UI's Image and Scrollbar.
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public float angularSpeed = 120f;
        public bool updateRotation = true;
        Vector3? target;

        public Vector3 destination { get => target ?? transform.position; set => target = value; }
        public float remainingDistance => Vector3.Distance(transform.position, destination);

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        /// <summary>
        /// The agent moves straight at its speed and ignores stoppingDistance, angularSpeed and
        /// obstacles, while Unity's agent follows a navmesh path and turns.
        /// </summary>
        void Update() => transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component { }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        const float Radius = 0.5f;

        /// <summary>
        /// The nearest collider ahead of the ray, leaving out any that the ray starts inside.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            N.Vector3 ray = N.Vector3.Normalize(direction);
            float nearest = float.MaxValue;
            foreach (var collider in Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Collider>()))
            {
                N.Vector3 toCentre = collider.transform.position - origin;
                float along = N.Vector3.Dot(toCentre, ray);
                // Every collider is treated as a sphere of radius 0.5 around its object's
                // position, whatever its kind, and the ray has no distance limit.
                if (toCentre.Length() > Radius && along > 0f && along < nearest && (toCentre - along * ray).Length() <= Radius)
                {
                    nearest = along;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}
