// Stand-in for Unity's engine (not Unity itself): the scene list, the frame loop (Start, Update,
// agents and animations, physics events, destroys, scene loads), messages by name, and the
// physics events of box colliders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scene's lifecycle by calling script methods by name. Awake runs on creation or
    /// activation, and Start runs before a script's first Update. After that come component ticks,
    /// box-overlap events and the destroys queued during the frame, and a queued quit or scene load
    /// runs last.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly HashSet<long> touching = new HashSet<long>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        internal static bool building;
        internal static int pendingLevel = -1;
        internal static bool quitRequested;

        internal static void Clear()
        {
            foreach (var o in objects) Kill(o);
            objects.Clear();
            behaviours.Clear();
            doomed.Clear();
            touching.Clear();
            pendingLevel = -1;
        }

        static void Kill(GameObject o)
        {
            o.destroyed = true;
            foreach (var c in o.components) c.destroyed = true;
        }

        /// <summary>Awake for every active object of a newly built scene, in creation order.</summary>
        internal static void AwakeScene()
        {
            foreach (var o in objects.ToArray()) AwakeOwn(o);
        }

        internal static void AwakeTree(GameObject o)
        {
            if (o.isAsset) return;
            AwakeOwn(o);
            foreach (var child in o.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        static void AwakeOwn(GameObject o)
        {
            if (!o.activeInHierarchy) return;
            foreach (var b in o.components.OfType<MonoBehaviour>().ToArray()) Awake(b);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake", null);
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>
        /// A frame runs Update before physics events and never calls FixedUpdate or LateUpdate,
        /// while Unity runs FixedUpdate and physics before Update and LateUpdate after it.
        /// </summary>
        internal static void Frame()
        {
            Time.time += Time.deltaTime;
            Network.Poll();
            StartPending();
            foreach (var b in behaviours.ToArray()) if (b.started && Live(b)) Call(b, "Update", null);
            foreach (var o in objects.ToArray())
            {
                if (!o.activeInHierarchy) continue;
                foreach (var c in o.components.ToArray()) c.Tick(Time.deltaTime);
            }
            StartPending();
            Collide();
            foreach (var o in doomed.ToArray()) Remove(o);
            doomed.Clear();
            if (quitRequested) Quit();
            else if (pendingLevel >= 0) SceneManager.LoadScene(pendingLevel);
        }

        // Start for the scripts that have not started, on active objects.
        internal static void StartPending()
        {
            foreach (var b in behaviours.ToArray())
            {
                if (b.awoken && !b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
        }

        internal static void Quit()
        {
            Broadcast("OnApplicationQuit", null);
            PlayerPrefs.Save();
            Network.Disconnect();
            Host.quit = true;
        }

        /// <summary>Sends a message to every script of the scene.</summary>
        internal static void Broadcast(string message, object argument)
        {
            foreach (var b in behaviours.ToArray()) if (!b.destroyed) Call(b, message, argument);
        }

        /// <summary>Sends a message to every script of one object, enabled or not.</summary>
        internal static void Send(GameObject o, string message, object argument)
        {
            foreach (var b in o.components.OfType<MonoBehaviour>().ToArray()) Call(b, message, argument);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name);
                }
                methods[key] = method;
            }
            return method;
        }

        internal static void Call(MonoBehaviour b, string name, object argument)
        {
            MethodInfo method = Method(b.GetType(), name);
            if (method == null) return;
            Invoke(b, method, method.GetParameters().Length == 0 ? new object[0] : new[] { argument });
        }

        internal static void Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Host.Error(method.DeclaringType.Name + "." + method.Name + ": " + e.InnerException);
            }
        }

        internal static void Destroy(Object o)
        {
            if (o && !doomed.Contains(o)) doomed.Add(o);
        }

        /// <summary>
        /// No OnDestroy is called here, while Unity sends OnDestroy to the scripts of destroyed
        /// objects.
        /// </summary>
        static void Remove(Object o)
        {
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                Kill(go);
                objects.Remove(go);
                behaviours.RemoveAll(b => ReferenceEquals(b.gameObject, go));
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b) behaviours.Remove(b);
            }
        }

        internal static GameObject Instantiate(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            foreach (var c in map.Values.OfType<MonoBehaviour>()) Remap(c, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            AwakeTree(copy);
            return copy;
        }

        /// <summary>
        /// Components are copied with MemberwiseClone, so the clone keeps private and
        /// non-serialized field values, which Unity resets because it copies only serialized data.
        /// </summary>
        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            map[source] = copy;
            copy.transform.CopyFrom(source.transform);
            if (parent != null) copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            if (!source.activeSelf) copy.SetActive(false);
            foreach (var c in source.components)
            {
                Component cc = c.CloneFor(copy);
                map[c] = cc;
                copy.components.Add(cc);
                if (cc is MonoBehaviour b) behaviours.Add(b);
            }
            map[source.transform] = copy.transform;
            foreach (var child in source.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        // Fields that point inside the copied object point at the copy, as in Unity.
        static void Remap(MonoBehaviour b, Dictionary<Object, Object> map)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(b) is Object value && map.TryGetValue(value, out var mapped)) f.SetValue(b, mapped);
                }
            }
        }

        // Pairs of box colliders that start or stop overlapping get their trigger or collision messages.
        static void Collide()
        {
            // Events fire without any Rigidbody, and there are no Stay messages and no
            // OnCollisionExit, while Unity needs a Rigidbody on one side and also sends those
            // messages.
            var colliders = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<long>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    long key = Math.Min(a.id, b.id) * (long)int.MaxValue + Math.Max(a.id, b.id);
                    Vector3 overlap = Overlap(a, b);
                    bool over = overlap.x > 0 && overlap.y > 0 && overlap.z > 0;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (over) now.Add(key);
                    if (over && !touching.Contains(key))
                    {
                        if (trigger)
                        {
                            Send(a.gameObject, "OnTriggerEnter", b);
                            Send(b.gameObject, "OnTriggerEnter", a);
                        }
                        else
                        {
                            Send(a.gameObject, "OnCollisionEnter", Hit(a, b, overlap));
                            Send(b.gameObject, "OnCollisionEnter", Hit(b, a, overlap));
                        }
                    }
                    else if (!over && touching.Contains(key) && trigger)
                    {
                        Send(a.gameObject, "OnTriggerExit", b);
                        Send(b.gameObject, "OnTriggerExit", a);
                    }
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static Vector3 Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return new Vector3(Math.Min(amax.x, bmax.x) - Math.Max(amin.x, bmin.x),
                               Math.Min(amax.y, bmax.y) - Math.Max(amin.y, bmin.y),
                               Math.Min(amax.z, bmax.z) - Math.Max(amin.z, bmin.z));
        }

        // The normal lies on the axis of least overlap and points from the other collider to this one.
        static Collision Hit(Collider self, Collider other, Vector3 overlap)
        {
            Vector3 d = (self.Min + self.Max) / 2 - (other.Min + other.Max) / 2;
            Vector3 normal;
            if (overlap.x <= overlap.y && overlap.x <= overlap.z) normal = new Vector3(d.x < 0 ? -1 : 1, 0, 0);
            else if (overlap.y <= overlap.z) normal = new Vector3(0, d.y < 0 ? -1 : 1, 0);
            else normal = new Vector3(0, 0, d.z < 0 ? -1 : 1);
            return new Collision { collider = other, contacts = new[] { new ContactPoint { normal = normal } } };
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes by build index: each is a builder that creates its objects in code.</summary>
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        public static void Register(int buildIndex, Action build) { builders[buildIndex] = build; }

        /// <summary>Replaces the scene with a new one, wakes it and runs its first frame.</summary>
        public static void LoadScene(int buildIndex)
        {
            // The old scene ends without OnDestroy calls, and the new scene loads at once and runs
            // a frame before returning, while Unity's LoadScene calls OnDestroy on the old scene
            // and loads the new one in the next frame.
            Engine.Clear();
            Application.loadedLevel = buildIndex;
            Engine.building = true;
            try
            {
                builders[buildIndex]();
            }
            finally
            {
                Engine.building = false;
            }
            Engine.AwakeScene();
            Engine.Frame();
        }
    }
}
