// Stand-in for the Unity engine: only the members that src/ and example/ call, and PlayerLoop, a frame
// loop in place of the Unity player. No gravity or collisions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public static T FindObjectOfType<T>() where T : Object => GameObject.Active().OfType<T>().FirstOrDefault();
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new();
        internal List<Component> components = new();
        public string tag;
        public bool activeSelf = true;
        public Transform transform;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only this object's flag changes: its children stay active and no OnEnable or OnDisable
        /// is sent, unlike Unity, where deactivating a parent deactivates its whole hierarchy.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        internal static IEnumerable<Component> Active() => all.Where(o => o.activeSelf).SelectMany(o => o.components);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        Transform parentTransform;
        readonly List<Transform> children = new();

        public Vector3 position
        {
            // Only the parent's position is added, so parent rotation and scale are ignored,
            // unlike Unity.
            get => localPosition + (parentTransform?.position ?? default);
            set => localPosition = value - (parentTransform?.position ?? default);
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public class Collider : Component { public bool isTrigger; }

    public class BoxCollider : Collider
    {
        public Vector3 size = new(1, 1, 1);

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 d = transform.position - other.transform.position, reach = (size + other.size) * 0.5f;
            // Axis-aligned test on position and size alone, ignoring rotation, scale and the
            // collider center that Unity applies.
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }
    }

    public class Rigidbody : Component { public bool useGravity = true, isKinematic; }

    // An unrotated camera that looks along +z, with a 60 degree field of view on an 800 x 600 screen.
    public class Camera : Component
    {
        /// <summary>
        /// Any camera is returned, unlike Unity, which picks the first enabled camera tagged
        /// "MainCamera".
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();

        // z is the distance from the camera.
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float unitsPerPixel = screen.z * MathF.Tan(MathF.PI / 6) / 300;
            return transform.position + new Vector3((screen.x - 400) * unitsPerPixel, (screen.y - 300) * unitsPerPixel, screen.z);
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool leftButtonDown;
        public static bool GetMouseButtonDown(int button) => button == 0 && leftButtonDown;
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine that can be passed to
        /// StopCoroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Run(routine);
    }

    // The frame loop. Its clock counts whole milliseconds, so that a wait ends on the frame it is due.
    public static class PlayerLoop
    {
        public static long time;
        internal static List<(IEnumerator routine, long due)> routines = new();
        internal static HashSet<(BoxCollider, BoxCollider)> overlaps = new();

        // Runs a coroutine to its next yield; it goes on when a WaitForSeconds is up, else next frame.
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, time + (long)MathF.Round(((routine.Current as WaitForSeconds)?.seconds ?? 0) * 1000)));
        }

        // Calls Start, Update or OnTriggerEnter on scripts, public or not, as Unity does.
        static void Send(IEnumerable<Component> components, string message, params object[] args)
        {
            foreach (var script in components.OfType<MonoBehaviour>())
                script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }

        public static void Frame(float seconds)
        {
            time += (long)MathF.Round(seconds * 1000);
            var colliders = GameObject.Active().OfType<BoxCollider>().ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new();
            foreach (var a in colliders)
                foreach (var b in colliders.SkipWhile(c => c != a).Skip(1).Where(a.Overlaps))
                    if ((a.isTrigger || b.isTrigger) && now.Add((a, b)) && !overlaps.Contains((a, b)))
                    {
                        Send(a.gameObject.components, "OnTriggerEnter", b);
                        Send(b.gameObject.components, "OnTriggerEnter", a);
                    }
            overlaps = now;
            var scripts = GameObject.Active().OfType<MonoBehaviour>().ToList();
            var starting = scripts.Where(s => !s.started).ToList();
            starting.ForEach(s => s.started = true);
            Send(starting, "Start");
            Send(scripts, "Update");
            // Rebuilt in order, so that a coroutine and the tweens it started keep their turns.
            var waiting = routines;
            routines = new();
            foreach (var r in waiting)
                if (r.due > time) routines.Add(r); else Run(r.routine);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Button : Component { public Events.UnityEvent onClick = new(); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes in the build, each a method that creates its objects.
        public static Dictionary<string, Action> scenes = new();

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                Debug.Log($"Scene '{sceneName}' is not in the build");
                return;
            }
            GameObject.all.Clear();
            PlayerLoop.routines.Clear();
            PlayerLoop.overlaps.Clear();
            build();
        }
    }
}
