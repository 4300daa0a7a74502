// Stand-in for the Unity engine, written for this project: objects, components, scenes and the
// frame loop, with only the members that the scripts and the example use.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Any string is accepted as a tag, unlike Unity, which throws when the tag is not defined
        /// in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// No Awake or OnEnable runs here, unlike Unity, which calls them from AddComponent on an
        /// active object; in this stub a script's first call is Start, in the next Engine.Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        /// <summary>
        /// A null parent throws here, unlike Unity, where SetParent(null) moves the object to the
        /// root. A former parent also keeps this transform in its list of children.
        /// </summary>
        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }

        public Transform Find(string name)
        {
            return children.Find(child => child.gameObject.name == name);
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }
    }

    /// <summary>
    /// The engine's part that the host drives: the loaded scene's objects and one frame at a time.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Calls Start on each script of an active object that has not started, then input (a tap),
        /// then Update on each started script, then moves playing sound on by seconds. Input is
        /// cleared after the frame.
        /// </summary>
        public static void Frame(float seconds, Action input)
        {
            foreach (MonoBehaviour script in Active<MonoBehaviour>())
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            input?.Invoke();
            foreach (MonoBehaviour script in Active<MonoBehaviour>())
            {
                if (script.started)
                {
                    Call(script, "Update");
                }
            }
            foreach (AudioSource source in Active<AudioSource>())
            {
                source.Advance(seconds);
            }
            Input.touches = new Touch[0];
            Input.mouseButtonDown = Input.mouseButtonUp = false;
        }

        static List<T> Active<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject o in objects.ToArray())
            {
                if (o.activeInHierarchy)
                {
                    found.AddRange(o.components.FindAll(c => c is T).ConvertAll(c => (T)c));
                }
            }
            return found;
        }

        static void Call(MonoBehaviour script, string method)
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    /// <summary>
    /// What the host set for the current frame.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool mouseButtonDown;
        public static bool mouseButtonUp;

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseButtonDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseButtonUp;
        }
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public enum TouchPhase
    {
        Began
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The attribute is ignored, unlike Unity, where it makes AddComponent add the required
        /// component.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The build list that the host registers: one builder per scene.
        /// </summary>
        public static Action[] buildList = new Action[0];

        public static int loadedScene { get; private set; } = -1;

        /// <summary>
        /// The scene is replaced at once, unlike Unity, which finishes LoadScene in the next frame;
        /// the old objects are gone before the calling listener returns.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.objects.Clear();
            loadedScene = sceneBuildIndex;
            buildList[sceneBuildIndex]();
        }
    }
}
