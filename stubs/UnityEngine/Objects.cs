// Stands in for the Unity engine: objects, components, scripts and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object converts to false and compares equal to null.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static bool operator ==(Object a, Object b) => a ? b && ReferenceEquals(a, b) : !b;

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Does nothing, so Engine.Clear destroys such objects too, whereas Unity keeps them across
        /// a scene load.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// No OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Matches the whole name only; Unity's Find also accepts a path split by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // The object itself, then its children depth first; inactive ones are left out.
        public T[] GetComponentsInChildren<T>() => !activeInHierarchy ? new T[0]
            : components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopAllCoroutines() => Engine.StopCoroutines(this);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 angles;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // Keeps its world position and angles, as Unity does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position, worldAngles = WorldAngles;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                angles = worldAngles - ParentAngles;
            }
        }

        Vector3 ParentAngles => parentTransform == null ? Vector3.zero : parentTransform.WorldAngles;

        Vector3 WorldAngles => ParentAngles + angles;

        public Vector3 localEulerAngles { get => Wrap(angles); set => angles = value; }

        public Vector3 eulerAngles { get => Wrap(WorldAngles); set => angles = value - ParentAngles; }

        public Vector3 position
        {
            // Parent scale is not applied, whereas in Unity a parent's scale also stretches its
            // children's positions.
            get => parentTransform == null ? localPosition : parentTransform.position + Turn(ParentAngles, localPosition);
            set => localPosition = parentTransform == null ? value : Unturn(ParentAngles, value - parentTransform.position);
        }

        public Transform Find(string name) => children.Find(c => c.name == name);

        public Transform GetChild(int index) => children[index];

        public void Translate(float x, float y, float z) => position += Turn(WorldAngles, new Vector3(x, y, z));

        /// <summary>
        /// Adds to the stored angles, while Unity composes a rotation about the local axes, which
        /// generally differs from adding Euler angles.
        /// </summary>
        public void Rotate(float x, float y, float z) => angles += new Vector3(x, y, z);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + AboutAxis(position - point, axis, angle);
            // Adds axis times angle to the world angles, where Unity turns the orientation about
            // the axis itself.
            eulerAngles = WorldAngles + axis * angle;
        }

        static Vector3 Wrap(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));

        static float Wrap(float a)
        {
            a %= 360f;
            if (a < 0) a += 360f;
            return a >= 360f ? 0f : a;
        }

        // Unity's order: z, then x, then y.
        internal static Vector3 Turn(Vector3 e, Vector3 v) =>
            AboutAxis(AboutAxis(AboutAxis(v, new Vector3(0, 0, 1), e.z), new Vector3(1, 0, 0), e.x), Vector3.up, e.y);

        internal static Vector3 Unturn(Vector3 e, Vector3 v) =>
            AboutAxis(AboutAxis(AboutAxis(v, Vector3.up, -e.y), new Vector3(1, 0, 0), -e.x), new Vector3(0, 0, 1), -e.z);

        static Vector3 AboutAxis(Vector3 v, Vector3 axis, float degrees)
        {
            Vector3 k = axis * (1f / axis.magnitude);
            double r = degrees * Math.PI / 180;
            float cos = (float)Math.Cos(r), sin = (float)Math.Sin(r);
            Vector3 cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            float dot = k.x * v.x + k.y * v.y + k.z * v.z;
            return v * cos + cross * sin + k * (dot * (1 - cos));
        }
    }
}
