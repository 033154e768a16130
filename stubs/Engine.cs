// A plain stand-in for the Unity engine: objects, the player loop, scenes, input, saved
// preferences and the log, with only the members that the game, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Only a GameObject is destroyed here, and at once; Unity also destroys a Component passed
        /// to it, and waits until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.Destroy();
            }
        }

        /// <summary>
        /// Only a GameObject can be kept here, as a Component fails the cast; Unity keeps a
        /// component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.ActiveComponents().OfType<T>().FirstOrDefault();
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here; Unity also sends OnEnable or OnDisable to the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Awake waits for the next frame or scene load here; Unity calls it as the component is
        /// added to an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return all.Where(g => g.activeInHierarchy).SelectMany(g => g.components);
        }

        /// <summary>
        /// Plain names only here, without Unity's paths through parents with "/".
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        // Calls the method on every script of this object; one that takes no argument is called without it.
        public void SendMessage(string methodName, object value = null)
        {
            // Every script gets the message here, even on an inactive object, and a missing
            // receiver passes silently; Unity sends nothing to inactive objects and by default
            // logs an error when no script receives the message.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Send(methodName, value);
            }
        }

        internal void Destroy()
        {
            destroyed = true;
            all.Remove(this);
            components.ForEach(c => c.destroyed = true);
            foreach (GameObject child in all.Where(g => ReferenceEquals(g.transform.parent, transform)).ToList())
            {
                child.Destroy();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public string tag
        {
            get => gameObject.tag;
            set => gameObject.tag = value;
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        readonly List<(string method, double due)> invokes = new List<(string, double)>();
        readonly List<(IEnumerator routine, Func<bool> ready)> routines = new List<(IEnumerator, Func<bool>)>();

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, Time.elapsed + time));
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, ReadyAfter(routine.Current)));
            }
        }

        static Func<bool> ReadyAfter(object wait)
        {
            if (wait is WaitForSeconds seconds)
            {
                double until = Time.elapsed + seconds.seconds;
                return () => Time.elapsed >= until;
            }
            if (wait is AsyncOperation operation)
            {
                return () => operation.isDone;
            }
            int frame = Time.frameCount;
            return () => Time.frameCount > frame;
        }

        internal void RunDue()
        {
            foreach (var invoke in invokes.Where(i => i.due <= Time.elapsed).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                if (!destroyed)
                {
                    Send(invoke.method);
                }
            }
            foreach (var routine in routines.Where(r => r.ready()).ToList())
            {
                routines.Remove(routine);
                if (!destroyed)
                {
                    StartCoroutine(routine.routine);
                }
            }
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
        }

        // Messages are found by name, private ones too; an exception is logged and the game goes on.
        internal void Send(string message, object value = null)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    // Runs one frame at a time for the host.
    internal static class PlayerLoop
    {
        internal static void Each(Action<MonoBehaviour> action)
        {
            foreach (MonoBehaviour behaviour in GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                {
                    action(behaviour);
                }
            }
        }

        internal static void Frame(float length)
        {
            SceneManager.LoadRequested();
            Time.frameCount++;
            Time.unscaledDeltaTime = length;
            Time.unscaledTime += length;
            Time.deltaTime = length * Time.timeScale;
            Time.elapsed += Time.deltaTime;
            Each(b =>
            {
                b.Wake();
                if (!b.started)
                {
                    b.started = true;
                    b.Send("Start");
                }
            });
            Each(b => b.Send("Update"));
            Each(b => b.RunDue());
            Input.keys.Clear();
            Input.buttons.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }
        internal static double elapsed;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Only 0 or 1 here; Unity reports values in between while a scene loads.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
    }

    public static class Application
    {
        internal static bool quitting;

        /// <summary>
        /// Only sets the flag that the example's input loop checks; Unity closes the player.
        /// </summary>
        public static void Quit()
        {
            quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum KeyCode
    {
        Tab, P, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8,
        Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8
    }

    // The host presses keys and buttons for one frame and sets the axes.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttons.Contains(buttonName);
        }

        /// <summary>
        /// An unknown axis gives 0 here; Unity throws an ArgumentException for an axis not set up
        /// in its Input Manager.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }
    }

    // Kept in a file in the working folder, read back on the next start.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static readonly Dictionary<string, object> prefs = File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(f => f[0], f => f[1] == "int" ? (object)int.Parse(f[2]) : float.Parse(f[2], CultureInfo.InvariantCulture))
            : new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return prefs.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            prefs[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // The build list that the host registers: each scene's name and the code that builds it.
        internal static readonly List<(string name, Action build)> build = new List<(string, Action)>();
        static Scene active;
        static int requested = -1;
        static AsyncOperation operation;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadSceneAsync(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            int index = build.FindIndex(s => s.name == sceneName);
            if (index < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the build list");
                return;
            }
            LoadSceneAsync(index);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= build.Count)
            {
                Debug.LogError("Scene " + sceneBuildIndex + " is not in the build list");
                return null;
            }
            requested = sceneBuildIndex;
            return operation = new AsyncOperation();
        }

        // Destroys every object not kept, builds the requested scene and wakes it.
        internal static void LoadRequested()
        {
            if (requested < 0)
            {
                return;
            }
            foreach (GameObject gameObject in GameObject.all.Where(g => !g.kept).ToList())
            {
                Object.Destroy(gameObject);
            }
            active = new Scene { name = build[requested].name, buildIndex = requested };
            requested = -1;
            build[active.buildIndex].build();
            operation.isDone = true;
            PlayerLoop.Each(b => b.Wake());
        }
    }
}
