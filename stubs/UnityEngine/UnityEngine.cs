// Stand-in for Unity's UnityEngine: not Unity, a plain replacement with only what the scripts and example/ call.
// Engine is the host's side: the objects of the active scene, the scene builders by name and the frame loop.
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// The rotation argument is ignored here, while Unity applies it to the copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = original.Copy();
            copy.name += "(Clone)";
            copy.transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        internal GameObject Copy()
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.localScale = transform.localScale;
            copy.components.AddRange(components.Skip(1).Select(c => c.CopyTo(copy)));
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Copy().transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour) behaviour.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new();
        public Transform parent { get; private set; }
        public Vector3 position;
        public Vector3 localScale = new(1, 1, 1);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new();
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Behaviour { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> values = new();
        /// <summary>
        /// Any parameter name is stored here, whereas Unity's Animator only sets parameters its
        /// controller defines.
        /// </summary>
        public void SetInteger(string name, int value) => values[name] = value;
        public int GetInteger(string name) => values.GetValueOrDefault(name);
    }

    public enum KeyCode { Space, Escape, F10, C, R, A, M, Keypad0, Keypad1, Keypad2, Keypad3 }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new();
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Here GetKeyDown is true in every frame the key is held, the same as GetKey. In Unity it
        /// is true only in the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard output here, not to Unity's console and log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.running = false;
    }

    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new();
        public static readonly List<GameObject> objects = new();
        public static bool running;
        internal static string scene, next;
        internal static float time;
        internal static readonly List<(MonoBehaviour behaviour, string method, float at)> invokes = new();

        public static void Frame(float seconds, IEnumerable<KeyCode> keys)
        {
            Input.keys = new(keys);
            time += seconds;
            foreach (var due in invokes.Where(i => i.at <= time).ToList())
            {
                invokes.Remove(due);
                due.behaviour.Call(due.method);
            }
            foreach (var behaviour in Behaviours().Where(b => b.started)) behaviour.Call("Update");
            if (next != null)
            {
                objects.Clear();
                invokes.Clear();
                (scene, next) = (next, null);
                scenes[scene]();
            }
            var fresh = Behaviours().Where(b => !b.started).ToList();
            fresh.ForEach(b => b.Call("Awake"));
            fresh.ForEach(b => { b.started = true; b.Call("Start"); });
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new() { name = Engine.scene };
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
