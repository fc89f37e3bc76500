// Stand-in for the Unity engine (UnityEngine, 4.6 API): only the members that the game's scripts
// call, plus Host, the small entry that runs a frame as the engine would. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("tests")]

namespace UnityEngine
{
    /// <summary>
    /// Keeps each live GameObject in one list that Host.Frame walks on every call: Start once per
    /// unstarted MonoBehaviour, then Update, then due Invokes, then any level asked for by
    /// LoadLevel, all called by reflection on method names.
    /// </summary>
    public class ExecuteInEditMode : Attribute { }

    public class Object
    {
        public string name;
        internal bool destruido;

        public static implicit operator bool(Object o) { return o != null && !o.destruido; }

        /// <summary>
        /// Destruction happens at once here, while Unity delays it until after the current Update
        /// loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            GameObject go = o as GameObject;
            if (go != null)
            {
                Host.objetos.Remove(go);
                foreach (Component c in go.componentes.ToArray()) Destroy(c);
                go.destruido = true;
            }
            else if (o is Component && o)
            {
                o.destruido = true;
                ((Component)o).gameObject.componentes.Remove((Component)o);
                Host.Mensaje((Component)o, "OnDestroy");
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.guardado = true;
        }

        public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }

        public static Object[] FindObjectsOfType(Type t)
        {
            return Host.objetos.SelectMany(g => g.componentes).Where(t.IsInstanceOfType).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> componentes = new List<Component>();
        internal bool guardado;
        public Transform transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            componentes.Add(transform);
            Host.objetos.Add(this);
        }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this, name = name };
            componentes.Add(c);
            Host.Mensaje(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : class { return componentes.OfType<T>().FirstOrDefault(); }

        public static GameObject Find(string name) { return Host.objetos.FirstOrDefault(g => g.name == name); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
        public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Camera : Behaviour { }

    public class Renderer : Component
    {
        /// <summary>
        /// Starts false here, while a Renderer in Unity is enabled by default.
        /// </summary>
        public bool enabled;
    }

    public class MeshRenderer : Renderer { }

    public class Animation : Behaviour
    {
        // The clip last played, by name.
        public string reproduciendo;
        /// <summary>
        /// Always returns true, while Unity returns false when the animation cannot be played.
        /// </summary>
        public bool Play(string animation) { reproduciendo = animation; return true; }
    }

    public class AudioSource : Behaviour
    {
        // How many times the sound was started.
        internal int veces;
        public void Play() { veces++; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool empezado;

        public void Invoke(string methodName, float time) { Host.pendientes.Add(Tuple.Create(this, methodName, Host.tiempo + time)); }

        public static void print(object message) { Debug.Log(message); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, whereas Unity keeps them on disk between
        /// runs.
        /// </summary>
        static Dictionary<string, object> valores = new Dictionary<string, object>();
        public static int GetInt(string key) { object v; return valores.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static string GetString(string key) { object v; return valores.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetInt(string key, int value) { valores[key] = value; }
        public static void SetString(string key, string value) { valores[key] = value; }
        public static bool HasKey(string key) { return valores.ContainsKey(key); }
        public static void DeleteAll() { valores.Clear(); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes here, while Unity reports the real screen.
        /// </summary>
        public static int width = 645;
        public static int height = 854;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Input
    {
        // Set by the host, in screen pixels from the bottom left, as the engine reports the pointer.
        public static Vector3 mousePosition;
    }

    public static class Debug
    {
        internal static List<string> registro = new List<string>();
        public static void Log(object message) { registro.Add(message.ToString()); Console.Error.WriteLine(message); }
        public static void LogError(object message) { Log(message); }
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public float yMin { get { return y; } }
        public float yMax { get { return y + height; } }
    }

    public class Font : Object
    {
        public static event Action<Font> textureRebuilt;
        HashSet<char> enTextura = new HashSet<char>();

        public void RequestCharactersInTexture(string characters)
        {
            if (characters.Count(enTextura.Add) > 0 && textureRebuilt != null)
            {
                textureRebuilt(this);
            }
        }
    }

    public static class Application
    {
        public static string loadedLevelName;
        internal static bool cerrada;
        // The level asked for, loaded when the current frame finishes.
        internal static string pedido;
        static List<string> niveles = new List<string>();

        public static void LoadLevel(string name) { pedido = name; }

        // The new level holds only what was kept; the kept scripts then hear of the load. Levels are
        // numbered in the order first loaded, as there are no build settings.
        internal static void Cargar()
        {
            string name = pedido;
            pedido = null;
            loadedLevelName = name;
            if (!niveles.Contains(name)) niveles.Add(name);
            foreach (GameObject g in Host.objetos.Where(g => !g.guardado).ToArray()) Object.Destroy(g);
            foreach (Component c in Host.objetos.SelectMany(g => g.componentes).ToArray()) Host.Mensaje(c, "OnLevelWasLoaded", niveles.IndexOf(name));
        }

        /// <summary>
        /// Only sets a flag here, while Unity closes the player.
        /// </summary>
        public static void Quit() { cerrada = true; }
    }

    // The engine's part: runs frames over the live scripts and their due Invokes.
    public static class Host
    {
        public const float deltaTime = 1 / 30f;
        internal static List<GameObject> objetos = new List<GameObject>();
        internal static List<Tuple<MonoBehaviour, string, float>> pendientes = new List<Tuple<MonoBehaviour, string, float>>();
        internal static float tiempo;

        internal static void Mensaje(Component c, string metodo, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(c, args);
        }

        public static void Frame()
        {
            tiempo += deltaTime * Time.timeScale;
            MonoBehaviour[] vivos = objetos.SelectMany(g => g.componentes).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour m in vivos.Where(m => !m.empezado))
            {
                m.empezado = true;
                Mensaje(m, "Start");
            }
            // Update also reaches behaviours whose enabled is false, which Unity skips.
            foreach (MonoBehaviour m in vivos.Where(m => m)) Mensaje(m, "Update");
            foreach (var p in pendientes.Where(p => p.Item3 <= tiempo).ToArray())
            {
                pendientes.Remove(p);
                if (p.Item1) Mensaje(p.Item1, p.Item2);
            }
            if (Application.pedido != null) Application.Cargar();
        }

        // A new world, as when the game is started again: no objects, no pending calls.
        internal static void Reset()
        {
            foreach (GameObject g in objetos.ToArray()) Object.Destroy(g);
            pendientes.Clear();
            Application.pedido = null;
            tiempo = 0;
        }
    }
}
