// A plain stand-in for the Unity engine, a host that is not rebuilt here: only the members that the scripts of
// src/ and the example call, and the engine's frame step, at 60 frames a second. Each event prints one line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Space, Escape, UpArrow, DownArrow }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        /// <summary>
        /// Prints at most two decimals without trailing zeros, e.g. (12, -1); Unity prints a fixed
        /// number of decimals.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        internal static bool barred;
        // As in the engine, a script's constructor and field initializers may not call it.
        public static int Range(int min, int max) =>
            barred ? throw new InvalidOperationException("Random.Range is not allowed in a constructor") : random.Next(min, max);
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Engine.heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !GetKey(key) && Engine.heldBefore.Contains(key);
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
            Engine.Log("quit");
        }
    }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Unlike Unity, where a new GameObject is at once in the active scene, this object's
        /// scripts never run and Engine.All does not see it until it is added to Engine.objects.
        /// </summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Random.barred = true;
            try { foreach (var type in types.Prepend(typeof(Transform))) Add((Component)Activator.CreateInstance(type)); }
            finally { Random.barred = false; }
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the method of that name, public or not, on each script of this object; false where none has it.
        public bool SendMessage(string method, params object[] args) =>
            components.OfType<MonoBehaviour>().Count(script => script.Call(method, args)) > 0;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // A copy of the original with copies of its components and its tag, live from the next frame.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            // The rotation argument is ignored and each component is a shallow MemberwiseClone;
            // Unity sets the copy's rotation.
            foreach (var component in original.components.Skip(1)) copy.Add((Component)component.MemberwiseClone());
            copy.transform.position = position;
            Engine.objects.Add(copy);
            Engine.Log($"made {copy.name} at {position}");
            return copy;
        }

        public static void Destroy(GameObject obj, float seconds = 0) =>
            Engine.destroys.Add((obj, Engine.FrameAfter(seconds)));
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(Vector2 by) => position = new Vector3(position.x + by.x, position.y + by.y, position.z);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string method, float seconds) => Engine.invokes.Add((this, method, Engine.FrameAfter(seconds)));

        internal bool Call(string method, params object[] args)
        {
            var found = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return found != null;
        }
    }

    // Remembers the state that it plays, as the engine's Animator and Animation do.
    public abstract class StatePlayer : Component
    {
        public string state;

        public void Play(string name)
        {
            state = name;
            Engine.Log($"{gameObject.name} plays {name}");
        }
    }

    public class Animator : StatePlayer { }

    public class Animation : StatePlayer { }

    public class Rigidbody2D : Component
    {
        public Vector2 force;

        /// <summary>
        /// Only adds up and logs the force; unlike Unity, no physics step reads it, so the body
        /// never moves.
        /// </summary>
        public void AddForce(Vector2 add)
        {
            force += add;
            Engine.Log($"force {add} on {gameObject.name}");
        }
    }

    public class Collision2D
    {
        public readonly GameObject gameObject;
        public Transform transform => gameObject.transform;

        public Collision2D(GameObject other) { gameObject = other; }
    }

    // The engine's part: the live objects of the loaded scene, and the frame step.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, int frame)> invokes = new();
        internal static readonly List<(GameObject obj, int frame)> destroys = new();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        internal static int sceneToLoad = -1;
        public static int frame, scene;
        public static bool quit;
        public static string[] scenes;
        static Action<int> build;

        // The host names the scenes by build index, and builds the objects of each when it loads.
        public static void Start(string[] names, Action<int> builder)
        {
            scenes = names;
            build = builder;
            frame = 0;
            quit = false;
            held.Clear();
            Load(0);
        }

        public static IEnumerable<T> All<T>() => objects.SelectMany(o => o.components).OfType<T>();

        internal static int FrameAfter(float seconds) => frame + (int)Math.Round(seconds * 60);

        internal static void Log(string line) => Console.WriteLine($"{frame}: {line}");

        // One frame: the host's event, Start once for each new script, Update for each, then what is due.
        public static void Step(Action hostEvent, params KeyCode[] keys)
        {
            frame++;
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            hostEvent?.Invoke();
            var scripts = All<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts) script.Call("Update");
            foreach (var due in invokes.Where(i => i.frame <= frame).ToList())
            {
                invokes.Remove(due);
                due.script.Call(due.method);
            }
            foreach (var due in destroys.Where(d => d.frame <= frame).ToList())
            {
                destroys.Remove(due);
                if (objects.Remove(due.obj)) Log($"{due.obj.name} gone");
            }
            if (sceneToLoad >= 0) Load(sceneToLoad);
        }

        static void Load(int index)
        {
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            sceneToLoad = -1;
            scene = index;
            Log($"scene {index} {scenes[index]} loaded");
            build(index);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.sceneToLoad = index;

        public static void LoadScene(string name)
        {
            if (Array.IndexOf(Engine.scenes, name) is var index && index >= 0) LoadScene(index);
            else Engine.Log($"no scene {name}");
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
