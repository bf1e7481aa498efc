// Stand-in for Unity's engine (namespace UnityEngine): only the members the game's scripts call and
// what the start (example/) needs to build scenes and run frames. Nothing is rendered: what a
// player would see or hear change is printed, one short line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: registered scene builders, the loaded scene's objects, frames and coroutines.
    /// </summary>
    public static class Engine
    {
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static KeyCode key;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        /// <summary>
        /// Coroutines have no single owner here. LoadLevel clears the whole list, so none survive a
        /// scene change.
        /// </summary>
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int levelToLoad = -1;
        internal static AsyncOperation asyncLoad;
        internal static bool building;

        public static void Print(string line)
        {
            if (!building)
            {
                Console.WriteLine(line);
            }
        }

        /// <summary>
        /// Runs a script's code; an exception is printed and the game goes on, as Unity logs it.
        /// </summary>
        public static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e));
            }
        }

        /// <summary>
        /// Drops every object of the scene before, builds the new one, then wakes its active objects
        /// and starts them, so the scene is ready before the next frame or click.
        /// </summary>
        public static void LoadLevel(int level)
        {
            objects.Clear();
            coroutines.Clear();
            levelToLoad = -1;
            asyncLoad = null;
            Application.loadedLevel = level;
            Print("scene " + level + " loaded");
            building = true;
            scenes[level]();
            building = false;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    go.Wake();
                }
            }
            StartDue();
        }

        /// <summary>
        /// One frame: Start that is due, Update, then the coroutines; a requested load comes last.
        /// </summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Coroutine[] running = coroutines.ToArray();
            StartDue();
            foreach (MonoBehaviour b in Behaviours())
            {
                b.Run("Update");
            }
            foreach (Coroutine c in running)
            {
                if (coroutines.Contains(c))
                {
                    c.Step();
                }
            }
            key = KeyCode.None;
            if (asyncLoad != null && asyncLoad.allowSceneActivation)
            {
                levelToLoad = asyncLoad.level;
            }
            if (levelToLoad >= 0)
            {
                LoadLevel(levelToLoad);
            }
        }

        static void StartDue()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Run("Start");
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled && b.awoken).ToList();
        }
    }

    public class Object
    {
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
            {
                T found = go.activeInHierarchy ? go.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// An object that becomes active for the first time gets Awake now and Start in the next frame.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                Engine.Print(name + (value ? " shown" : " hidden"));
                if (activeInHierarchy && !Engine.building)
                {
                    Wake();
                }
            }
        }

        internal void Wake()
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Run("Awake");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Wake();
                }
            }
        }

        /// <summary>
        /// Calls the named method on every script of this object, as physics or another object would.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    Engine.Call(() => method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value }));
                }
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine up to its first yield at once; the frames run the rest.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Next();
        }

        /// <summary>
        /// The stub's body is empty and nothing is cancelled, because the stub has no Invoke; Unity
        /// cancels the named pending Invoke calls.
        /// </summary>
        public void CancelInvoke(string methodName)
        {
        }

        /// <summary>
        /// Calls one of the script's own messages (Awake, Start, Update); a Start that is an
        /// IEnumerator runs as a coroutine.
        /// </summary>
        internal void Run(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                Engine.Call(() =>
                {
                    IEnumerator routine = method.Invoke(this, null) as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(routine);
                    }
                });
            }
        }
    }

    public class Coroutine
    {
        IEnumerator routine;
        double wait;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        /// <summary>
        /// Counts a WaitForSeconds down in scaled time, so with timeScale 0 it never ends.
        /// </summary>
        internal void Step()
        {
            wait -= Time.deltaTime;
            if (wait < 0.0001)
            {
                Next();
            }
        }

        internal void Next()
        {
            bool more = false;
            Engine.Call(() => more = routine.MoveNext());
            WaitForSeconds delay = more ? routine.Current as WaitForSeconds : null;
            wait = delay != null ? delay.seconds : 0;
            if (!more)
            {
                Engine.coroutines.Remove(this);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(child => child.gameObject.name == name);
        }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        /// <summary>
        /// Degrees; turns about z, then x, then y, as Unity does.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);
        }

        internal static Quaternion LookRotation(Vector3 forward)
        {
            // LookRotation ignores any up vector and assumes world up. Unity's public LookRotation
            // takes an optional up argument.
            double flat = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler((float)(-Math.Atan2(forward.y, flat) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);
        }

        static Quaternion Turn(float x, float y, float z, float degrees)
        {
            float sin = (float)Math.Sin(degrees * Math.PI / 360);
            return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(degrees * Math.PI / 360));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            // Default float formatting gives "RGBA(1, 1, 1, 1)", whereas Unity prints three
            // decimals, as in "RGBA(1.000, 1.000, 1.000, 1.000)".
            return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message.ToString());
        }
    }

    public enum KeyCode
    {
        None,
        /// <summary>
        /// Only these two keys exist here, unlike Unity's full KeyCode enum.
        /// </summary>
        Escape
    }

    public static class Input
    {
        /// <summary>
        /// True in the one frame after the start hands the key in.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == Engine.key;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        /// <summary>
        /// The scene loads in the first frame that ends with allowSceneActivation true.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(int index)
        {
            Engine.asyncLoad = new AsyncOperation { level = index };
            return Engine.asyncLoad;
        }

        public static void OpenURL(string url)
        {
            Engine.Print("open " + url);
        }

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal int level;
    }

    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s).Replace("%20", "+");
        }
    }

    public static class AudioListener
    {
        static bool paused;

        public static bool pause
        {
            get { return paused; }
            set
            {
                if (paused != value)
                {
                    Engine.Print(value ? "sound paused" : "sound resumed");
                }
                paused = value;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Engine.Print(gameObject.name + " plays");
        }

        public void Stop()
        {
            Engine.Print(gameObject.name + " stops");
        }
    }

    public class Canvas : Behaviour
    {
        public override bool enabled
        {
            get { return base.enabled; }
            set
            {
                if (base.enabled != value)
                {
                    Engine.Print("canvas " + gameObject.name + (value ? " on" : " off"));
                }
                base.enabled = value;
            }
        }
    }

    public class Collider : Component
    {
    }

    public class WheelCollider : Collider
    {
    }

    /// <summary>
    /// In memory; the start reads them from its file and writes them on Save. Tests use no file.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs = new Dictionary<string, string>();
        static string file;

        /// <summary>
        /// Unity has no Load method and keeps prefs in its own platform store; here they live in a
        /// plain file of key=value lines.
        /// </summary>
        public static void Load(string path)
        {
            file = path;
            prefs = File.Exists(path) ? File.ReadAllLines(path).ToDictionary(line => line.Split('=')[0], line => line.Substring(line.IndexOf('=') + 1)) : new Dictionary<string, string>();
        }

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // A stored value that is not an integer makes int.Parse throw here; Unity returns the
            // default in that case.
            return prefs.ContainsKey(key) ? int.Parse(prefs[key]) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value.ToString();
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }

        public static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, prefs.Select(pref => pref.Key + "=" + pref.Value));
            }
        }
    }
}
