// A plain stand-in for the Unity engine, which these machines don't have: only the members that
// the scripts call, each doing its plain work. Boxes are the only colliders; there is no renderer
// and no audio device (a played source is marked and logged). Host runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unlike Unity, the copy keeps the original's name without "(Clone)", copies each
        /// component shallowly so reference fields are shared, and gets Awake only on the next
        /// Host.Frame rather than during Instantiate.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject { name = original.name, tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Removes the object from the scene list at once and leaves it whole, so it can still be
        /// copied; Unity destroys it after the current update loop.
        /// </summary>
        public static void Destroy(GameObject gameObject) => Host.Objects.Remove(gameObject);

        public static T FindObjectOfType<T>() where T : Component => All<T>().FirstOrDefault();

        internal static IEnumerable<T> All<T>() => Host.Objects.ToList().SelectMany(o => o.components.OfType<T>());
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Camera : Component
    {
    }

    /// <summary>
    /// Rotations are held as Euler angles; nothing is parented, so local and world are one.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            // Returns the angles as they were set, so −90 stays −90; Unity's getter gives values
            // from 0 to 360.
            get => localRotation.angles;
            set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 right => localRotation * new Vector3(1, 0, 0);
        public Vector3 forward => localRotation * new Vector3(0, 0, 1);

        // Adds the angles, which is exact for turns about the up axis of an upright body.
        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;

        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(-(float)(Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true from here on and nothing is heard; in Unity it turns false once a
        /// clip that doesn't loop ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Debug.Log("Sound: " + clip.name);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        internal float this[int i] => i == 0 ? x : i == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    /// <summary>
    /// Held as Euler angles in degrees, turned in the engine's order: z, then x, then y.
    /// </summary>
    public struct Quaternion
    {
        internal Vector3 angles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(x, y, z) };

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            Vector3 r = rotation.angles * (float)(Math.PI / 180);
            (v.x, v.y) = Turn(v.x, v.y, r.z);
            (v.y, v.z) = Turn(v.y, v.z, r.x);
            (v.z, v.x) = Turn(v.z, v.x, r.y);
            return v;
        }

        // Turns the pair (a, b) by the angle from a toward b.
        private static (float, float) Turn(float a, float b, double r) => ((float)(a * Math.Cos(r) - b * Math.Sin(r)), (float)(a * Math.Sin(r) + b * Math.Cos(r)));
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Max(int a, int b) => Math.Max(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static int seed
        {
            set => generator = new System.Random(value);
        }

        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide
    }

    public struct RaycastHit
    {
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        // The world box around the collider's size, scaled and turned with its object.
        internal void Box(out Vector3 min, out Vector3 max)
        {
            Transform t = transform;
            // The character's capsule stands upright whichever way it faces.
            Quaternion rotation = this is CharacterController ? Quaternion.identity : t.localRotation;
            Vector3 s = new Vector3(size.x * t.localScale.x, size.y * t.localScale.y, size.z * t.localScale.z) * 0.5f;
            Vector3 a = rotation * new Vector3(s.x, 0, 0), b = rotation * new Vector3(0, s.y, 0), c = rotation * new Vector3(0, 0, s.z);
            Vector3 half = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
            min = t.position - half;
            max = t.position + half;
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// A move that ends inside a solid box is undone whole; Unity's CharacterController slides
        /// along what it hits.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            transform.position = from + motion;
            if (Object.All<Collider>().Any(other => other != this && !other.isTrigger && Physics.Overlap(this, other)))
            {
                transform.position = from;
            }
            velocity = (transform.position - from) * (1 / Time.deltaTime);
        }
    }

    public static class Physics
    {
        // Every layer but Ignore Raycast (layer 2).
        public const int DefaultRaycastLayers = ~(1 << 2);
        /// <summary>
        /// True when the segment enters the box of a solid collider on a layer in the mask; a box
        /// that holds the start is passed over.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            // hitInfo is always empty here, while Unity fills it with the hit point, collider and
            // distance.
            hitInfo = new RaycastHit();
            return Object.All<Collider>().Any(c => !c.isTrigger && (layerMask & (1 << c.gameObject.layer)) != 0 && Enters(c, start, end));
        }

        private static bool Enters(Collider collider, Vector3 start, Vector3 end)
        {
            collider.Box(out Vector3 min, out Vector3 max);
            float from = 0, to = 1;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                inside &= start[i] > min[i] && start[i] < max[i];
                // A segment level with the slab gives infinities here, or NaN on its face: no entry.
                float d = end[i] - start[i];
                float u = (min[i] - start[i]) / d, v = (max[i] - start[i]) / d;
                from = Math.Max(from, Math.Min(u, v));
                to = Math.Min(to, Math.Max(u, v));
            }
            return !inside && from < to;
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            a.Box(out Vector3 aMin, out Vector3 aMax);
            b.Box(out Vector3 bMin, out Vector3 bMax);
            for (int i = 0; i < 3; i++)
            {
                if (aMin[i] >= bMax[i] || bMin[i] >= aMax[i])
                {
                    return false;
                }
            }
            return true;
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An axis never set gives 0 here, where Unity throws ArgumentException for an axis not set
        /// up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; } = true;

        /// <summary>
        /// Only clears isPlaying, which the host loops read; Unity's Quit closes a built player.
        /// </summary>
        public static void Quit() => isPlaying = false;
    }

    /// <summary>
    /// The host program's part: the scene's objects, the input's axes and the running of frames.
    /// </summary>
    public static class Host
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        /// <summary>Empties the scene and starts play anew.</summary>
        public static void Clear()
        {
            Objects.Clear();
            started.Clear();
            touching.Clear();
            Input.axes.Clear();
            Application.isPlaying = true;
        }

        /// <summary>
        /// Runs one frame: Awake and Start of new scripts, Update of all, then OnTriggerEnter on the
        /// scripts of each character whose box has come to overlap a trigger's box.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> fresh = Object.All<MonoBehaviour>().Where(started.Add).ToList();
            fresh.ForEach(script => Call(script, "Awake"));
            fresh.ForEach(script => Call(script, "Start"));
            foreach (MonoBehaviour script in Object.All<MonoBehaviour>())
            {
                Call(script, "Update");
            }
            foreach (CharacterController character in Object.All<CharacterController>())
            {
                foreach (Collider trigger in Object.All<Collider>().Where(c => c.isTrigger))
                {
                    if (!Physics.Overlap(character, trigger))
                    {
                        touching.Remove((character, trigger));
                    }
                    else if (touching.Add((character, trigger)))
                    {
                        // Only the character's own scripts get OnTriggerEnter, and no exit message
                        // is sent; Unity sends OnTriggerEnter to the trigger's object too.
                        foreach (MonoBehaviour script in character.gameObject.components.OfType<MonoBehaviour>())
                        {
                            Call(script, "OnTriggerEnter", trigger);
                        }
                    }
                }
            }
        }

        private static void Call(MonoBehaviour script, string method, params object[] arguments)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, arguments);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup
    {
    }
}
