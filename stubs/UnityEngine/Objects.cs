// Stand-in for the Unity engine, not Unity's code: the scene objects and components that the
// game's scripts in src/ use, written from those callers. See README.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Scene objects live in Engine.objects; destroying one marks it and its components, removes
    /// its children and itself from the scene, and makes == null true for it from then on.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        /// <summary>The object and its children leave the scene; a destroyed object compares == null.</summary>
        public static void Destroy(Object obj) => obj?.Remove();
        public static void DestroyObject(Object obj) => Destroy(obj);

        /// <summary>
        /// Marks the object destroyed at once, unlike Unity, which destroys it after the current
        /// frame's update loop.
        /// </summary>
        internal virtual void Remove() => destroyed = true;

        static bool Alive(Object obj) => obj is not null && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj && this == obj;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        /// <summary>A new object belongs to the active scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal IEnumerable<MonoBehaviour> scripts => components.OfType<MonoBehaviour>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.Find(obj => obj.activeInHierarchy && obj.CompareTag(tag));

        /// <summary>Calls the method, private too, on each script of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no script has is skipped silently here, unlike Unity, whose default
            // SendMessage logs an error when there is no receiver.
            foreach (var script in scripts.ToList())
                Engine.Call(script, methodName, value);
        }

        internal override void Remove()
        {
            if (destroyed)
                return;
            base.Remove();
            components.ForEach(component => component.destroyed = true);
            transform.children.ToList().ForEach(child => child.gameObject.Remove());
            transform.parent = null;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;

        /// <summary>Moves the position round the axis through point, and turns with it.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            double radians = angle * Math.PI / 180, cos = Math.Cos(radians), sin = Math.Sin(radians);
            double length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            double kx = axis.x / length, ky = axis.y / length, kz = axis.z / length;
            Vector3 v = position - point;
            double along = (kx * v.x + ky * v.y + kz * v.z) * (1 - cos);
            // Rodrigues' rotation: v cos + (k x v) sin + k (k . v)(1 - cos).
            position = point + new Vector3(
                (float)(v.x * cos + (ky * v.z - kz * v.y) * sin + kx * along),
                (float)(v.y * cos + (kz * v.x - kx * v.z) * sin + ky * along),
                (float)(v.z * cos + (kx * v.y - ky * v.x) * sin + kz * along));
            eulerAngles += new Vector3((float)(kx * angle), (float)(ky * angle), (float)(kz * angle));
        }

        public void DetachChildren() => children.ToList().ForEach(child => child.parent = null);
    }

    public class Collider : Component
    {
    }

    /// <summary>What OnCollisionEnter receives: the other object.</summary>
    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject other) => gameObject = other;
    }

    public class AudioSource : Component
    {
        float level = 1;
        public float volume { get => level; set => level = Math.Clamp(value, 0f, 1f); }
    }
}
