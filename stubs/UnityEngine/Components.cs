// Stands in for the Unity engine: cameras, physics, rendering, animation and navigation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A perspective camera at its world position and angles on a fixed screen.
    /// </summary>
    public class Camera : Component
    {
        const float screenWidth = 800f, screenHeight = 600f;

        public float fieldOfView = 60f;

        float Focal => screenHeight / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Transform.Unturn(transform.eulerAngles, position - transform.position);
            return new Vector3(screenWidth / 2f + local.x / local.z * Focal, screenHeight / 2f + local.y / local.z * Focal, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 local = new Vector3((position.x - screenWidth / 2f) / Focal, (position.y - screenHeight / 2f) / Focal, 1f);
            return new Ray(transform.position, Transform.Turn(transform.eulerAngles, local));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1f / direction.magnitude);
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    /// <summary>
    /// A box of the given size around its transform's position.
    /// </summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
        public bool isTrigger;

        internal static bool Overlap(Vector3 centre, Vector3 size, Vector3 otherCentre, Vector3 otherSize)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(centre[axis] - otherCentre[axis]) * 2f >= size[axis] + otherSize[axis]) return false;
            }
            return true;
        }

        // The distance along the ray to the box, or -1 when it misses.
        internal float Hit(Ray ray)
        {
            float near = 0f, far = float.MaxValue;
            Vector3 centre = transform.position;
            for (int axis = 0; axis < 3; axis++)
            {
                float low = centre[axis] - size[axis] / 2f, high = low + size[axis];
                float from = ray.origin[axis], step = ray.direction[axis];
                if (Math.Abs(step) < 1e-9f)
                {
                    if (from < low || from > high) return -1f;
                    continue;
                }
                float t1 = (low - from) / step, t2 = (high - from) / step;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return -1f;
            }
            return near;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest active collider.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Collider collider in Engine.Active<Collider>())
            {
                float distance = collider.Hit(ray);
                if (distance >= 0f && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.point = ray.origin + ray.direction * distance;
                    hitInfo.transform = collider.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    public class Light : Component
    {
        public float intensity = 1f;
    }

    /// <summary>
    /// Keeps the state last played, for the host and the tests to read.
    /// </summary>
    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public float speed = 1f;

        public string currentState { get; private set; }

        public void Play(string stateName) => currentState = stateName;

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;

        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0f;
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Walks its transform straight to the destination at speed units a second and stops there.
    /// </summary>
    public class NavMeshAgent : Component
    {
        bool walking;

        public float speed = 3.5f;

        public Vector3 nextPosition => transform.position;

        public Vector3 pathEndPosition => destination;

        /// <summary>
        /// The stand-in has no navmesh to project onto, so this is the target as it was set.
        /// </summary>
        public Vector3 destination { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            walking = true;
            return true;
        }

        internal void Move()
        {
            if (!walking) return;
            Vector3 gap = destination - transform.position;
            float step = speed * Time.deltaTime;
            if (gap.magnitude <= step)
            {
                transform.position = destination;
                walking = false;
            }
            else
            {
                transform.position += gap * (step / gap.magnitude);
            }
        }
    }
}
