// Stand-in for the Unity engine's objects and frame loop (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, coroutines). It is not Unity: it holds what the game's scripts call, and
// the host side (Engine) that the example start and the tests drive in Unity's place.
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
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is { destroyed: false };

        // The scripts instantiate prefabs that carry no scripts: the copy takes the name, tag and state.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // An original that is not a GameObject makes source null, so the copy throws here.
            // Unity would also clone its components.
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }

        /// <summary>
        /// Here only GameObjects can be destroyed, so a component fails the cast, while Unity
        /// removes just that component. Removal happens at the end of the frame that is running, or
        /// of the next frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroying.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Awake is sent here even on an inactive object, while Unity holds it back until the
            // object is first activated.
            Engine.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        // As in Unity, a destroyed object's components can no longer be reached.
        public T[] GetComponents<T>() => destroyed
            ? throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.")
            : components.OfType<T>().ToArray();

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HideInInspector : Attribute { }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    /// <summary>
    /// Host side: the scene table, the frame loop in Unity's order, and what is printed.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<int, (string name, Action build)> Scenes = new Dictionary<int, (string, Action)>();
        public static readonly List<string> Log = new List<string>();
        public static int frameCount;
        public static bool quitting;
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static int? pendingLevel;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static double time;

        public static void Print(string line)
        {
            Console.WriteLine(line);
            Log.Add(line);
        }

        public static void Reset()
        {
            Objects.Clear();
            destroying.Clear();
            routines.Clear();
            Log.Clear();
            PlayerPrefs.values.Clear();
            Ads.ready.Clear();
            admob.Admob.instance = null;
            pendingLevel = null;
            quitting = false;
            Time.timeScale = 1f;
            AudioListener.pause = false;
        }

        public static void Load(int index)
        {
            if (!Scenes.TryGetValue(index, out var scene))
            {
                Print($"Level {index} is not in the scene table: not loaded");
                return;
            }
            foreach (var o in Objects.Where(o => !o.kept).ToList())
                Remove(o);
            Application.loadedLevel = index;
            Application.loadedLevelName = scene.name;
            scene.build();
        }

        /// <summary>
        /// Runs frames of 0.1 s for the given seconds.
        /// </summary>
        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.1f); i++)
                Frame(0.1f);
        }

        /// <summary>
        /// A touch button or key pressed: down for one frame, up the next.
        /// </summary>
        public static void Press(string name)
        {
            Input.Press(name);
            Frame(0.1f);
            Frame(0.1f);
        }

        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            var behaviours = Objects.SelectMany(o => o.GetComponents<Behaviour>()).ToList();
            var waiting = routines.ToList();
            foreach (var b in behaviours.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.started && Live(b)))
                Send(b, "FixedUpdate");
            foreach (var b in behaviours.Where(b => b.started && Live(b)))
                Send(b, "Update");
            foreach (var r in waiting)
            {
                if (!r.owner || !r.owner.gameObject.activeSelf)
                    routines.Remove(r);
                else if (time >= r.resumeAt)
                {
                    routines.Remove(r);
                    Resume(r.owner, r.routine);
                }
            }
            foreach (var o in destroying)
                Remove(o);
            destroying.Clear();
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Load(level);
            }
        }

        /// <summary>
        /// The first active component of the type, as Object.FindObjectOfType finds it.
        /// </summary>
        public static Component Find(Type type) =>
            Objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);

        public static T Find<T>() where T : Component => (T)Find(typeof(T));

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        /// <summary>
        /// Exceptions thrown by a script pass through unwrapped and end the frame, while Unity logs
        /// them and goes on with the other scripts.
        /// </summary>
        internal static void Send(Component c, string message) =>
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);

        static bool Live(Behaviour b) => b.enabled && b.gameObject.activeSelf;

        static void Remove(GameObject o)
        {
            foreach (var c in o.GetComponents<Component>())
            {
                Send(c, "OnDestroy");
                c.destroyed = true;
            }
            o.destroyed = true;
            Objects.Remove(o);
        }
    }
}
