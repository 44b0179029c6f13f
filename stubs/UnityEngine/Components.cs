// Stand-in for Unity's engine (not Unity itself): cameras, picking, box colliders, renderers,
// text, sound, animation clips and navigation agents, with placeholder art that only has a name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Cameras, picking, box colliders, renderers, sound, animation and agents keep only the state
    /// the scripts read, and they differ from Unity where noted.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The first active, enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var o in Engine.objects)
                {
                    var camera = o.GetComponent<Camera>();
                    if (camera != null && camera.enabled && o.activeInHierarchy && o.tag == "MainCamera") return camera;
                }
                return null;
            }
        }

        /// <summary>
        /// The position is ignored and an empty ray is returned, while Unity builds a ray from the
        /// camera through that screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
    }

    public struct Ray { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>Hits the object the current tap names, if it is active and has a collider.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            GameObject target = Input.TapTarget();
            Collider collider = target == null ? null : target.GetComponent<Collider>();
            if (collider == null || !collider.enabled) return false;
            hit.collider = collider;
            hit.point = Input.tapPoint ?? target.transform.position;
            return true;
        }
    }

    /// <summary>A box collider: centre and size in world units around the object's position.</summary>
    public class Collider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        /// <summary>
        /// The box ignores the object's rotation and scale, while Unity's box collider follows
        /// both.
        /// </summary>
        internal Vector3 Min { get { return transform.position + center - size / 2; } }
        internal Vector3 Max { get { return transform.position + center + size / 2; } }
    }

    public struct ContactPoint
    {
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Material
    {
        public Texture mainTexture;
        public Color color = Color.white;
        internal Material Copy() { return (Material)MemberwiseClone(); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Renderer)base.CloneFor(owner);
            copy.material = material.Copy();
            return copy;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        internal readonly Dictionary<int, float> blendShapes = new Dictionary<int, float>();
        public void SetBlendShapeWeight(int index, float value) { blendShapes[index] = value; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        float playing;
        public AudioClip clip;

        public bool isPlaying { get { return playing > 0; } }
        public void Play() { playing = clip == null ? 0 : clip.length; }
        /// <summary>
        /// Both overloads play nothing and leave isPlaying as it was, while Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot) { }
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
        internal override void Tick(float deltaTime) { playing -= deltaTime; }
    }

    public class AnimationClip : Object
    {
        public float length { get; private set; }
        public AnimationClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AnimationState
    {
        internal AnimationClip clip;
        internal float time;
        internal bool playing;
        public float speed = 1f;
        public string name { get { return clip.name; } }
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] { get { return states.TryGetValue(name, out var s) ? s : null; } }

        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }

        public bool isPlaying { get { return states.Values.Any(s => s.playing); } }

        public bool IsPlaying(string name) { return states.TryGetValue(name, out var s) && s.playing; }

        /// <summary>Restarts the clip and stops the others.</summary>
        public bool Play(string name)
        {
            if (!states.TryGetValue(name, out var state)) return false;
            foreach (var s in states.Values) s.playing = false;
            state.time = 0;
            state.playing = true;
            return true;
        }

        internal override void Tick(float deltaTime)
        {
            foreach (var s in states.Values.Where(s => s.playing))
            {
                s.time += deltaTime;
                if (s.time * s.speed >= s.clip.length) s.playing = false;
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            var copy = (Animation)base.CloneFor(owner);
            copy.states = states.ToDictionary(p => p.Key, p => new AnimationState { clip = p.Value.clip, speed = p.Value.speed });
            return copy;
        }
    }

    /// <summary>Moves its object in a straight line to the destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        bool hasDestination;
        Vector3 target;

        public float speed = 3.5f;
        public Vector3 velocity { get; private set; }
        public Vector3 destination { get { return hasDestination ? target : transform.position; } set { SetDestination(value); } }

        /// <summary>
        /// This always returns true and plans no path, while Unity's agent finds a path over the
        /// navigation mesh and accelerates along it.
        /// </summary>
        public bool SetDestination(Vector3 point)
        {
            target = point;
            hasDestination = true;
            return true;
        }

        internal override void Tick(float deltaTime)
        {
            if (!hasDestination || !enabled) return;
            Vector3 to = target - transform.position;
            float step = speed * deltaTime;
            if (to.magnitude <= step)
            {
                transform.position = target;
                velocity = Vector3.zero;
            }
            else
            {
                velocity = to.normalized * speed;
                transform.position = transform.position + to.normalized * step;
            }
        }
    }
}
