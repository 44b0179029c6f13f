// Stand-in for Unity's engine (not Unity itself): objects, components, transforms and the
// attributes the game's scripts use, with the semantics of ../shared/DESIGN.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Objects, components and transforms follow Unity's rule that destroyed objects compare equal
    /// to null, and they match Unity's component lookups. Transforms, however, add positions
    /// without the parent's rotation or scale, and several calls skip callbacks that Unity makes.
    /// </summary>
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aLive = a, bLive = b;
            if (!aLive || !bLive) return aLive == bLive;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        public static void Destroy(Object o) { Engine.Destroy(o); }

        /// <summary>
        /// When a component is passed, the copied GameObject is returned, while Unity returns the
        /// matching component on the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            return Engine.Instantiate(source, position, rotation);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        /// <summary>
        /// The options are ignored, so a missing receiver reports nothing, while Unity logs an
        /// error under RequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }

        // A copy for Instantiate; components with state of their own copy it in an override.
        internal virtual Component CloneFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.destroyed = false;
            return copy;
        }

        // Advances time-driven state (agents, animations, sounds) once a frame.
        internal virtual void Tick(float deltaTime) { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        /// <summary>
        /// Setting enabled calls neither OnEnable nor OnDisable, while Unity calls both.
        /// </summary>
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Method)]
    public class RPC : Attribute { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool isAsset;
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, false) { }

        GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transform = new Transform { gameObject = this };
            if (!asset) Engine.objects.Add(this);
        }

        /// <summary>A prefab: an asset object outside the scene, copied in by Instantiate.</summary>
        public static GameObject Asset(string name) { return new GameObject(name, true); }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only Awake runs when an object becomes active, while Unity also calls OnEnable, and it
        /// calls OnDisable on deactivation.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && !isAsset)
            {
                Engine.behaviours.Add(behaviour);
                if (!Engine.building && activeInHierarchy) Engine.Awake(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && c) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// Scripts on an inactive object still get the message here, while Unity sends nothing to
        /// inactive objects.
        /// </summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Engine.Send(this, methodName, null);
        }

        /// <summary>Finds an active scene object by name, or by a "parent/child" path.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.Matches(name));
        }

        internal bool Matches(string path)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.TrimStart('/').Split('/');
            Transform t = transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != parts[i]) return false;
                t = t.parent;
            }
            return !rooted || t == null;
        }
    }

    public class Transform : Component
    {
        Vector3 local;
        Vector3 euler;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = Vector3.one;

        public Vector3 localPosition { get { return local; } set { local = value; } }

        public Vector3 position
        {
            // The world position is the parent's position plus the local offset, without the
            // parent's rotation and scale that Unity applies.
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// World and local angles share one value here, while Unity's eulerAngles and rotation are
        /// in world space and combine the parents' rotations.
        /// </summary>
        public Vector3 eulerAngles { get { return euler; } set { euler = Wrap(value); } }
        public Vector3 localEulerAngles { get { return euler; } set { euler = Wrap(value); } }
        public Quaternion rotation { get { return new Quaternion(euler); } set { euler = value.euler; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        public void Translate(Vector3 translation) { position = position + translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 eulers) { eulerAngles = euler + eulers; }

        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            if (d.magnitude < 1e-6f) return;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Asin(d.y / d.magnitude) * 180 / Math.PI);
            eulerAngles = new Vector3(pitch, yaw, 0);
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }

        static float Wrap(float a)
        {
            a %= 360f;
            return a < 0 ? a + 360f : a;
        }

        internal void CopyFrom(Transform other)
        {
            local = other.local;
            euler = other.euler;
            localScale = other.localScale;
        }
    }
}
