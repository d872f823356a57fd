// Stand-in for the Unity engine (the host): the members this project calls, plus the host's frame call,
// MonoBehaviour.Frame, which sets Time.deltaTime and steps each running coroutine once.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // A deep copy of the object, its components and children, left without a parent.
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            copy.components.Clear();
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parent = null;
            foreach (var child in original.transform.children)
            {
                Instantiate(child.gameObject).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; internal set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parent;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string name) => children.Find(child => child.gameObject.name == name);

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        private static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        // Runs the coroutine to its first yield now; the frame call goes on with it.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        // The host's frame call: a coroutine goes on after yield return null, or once the
        // AsyncOperation it yielded is done. Returns whether any coroutine is still running.
        public static bool Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var routine in coroutines.ToArray())
            {
                if (!(routine.Current is AsyncOperation operation && !operation.isDone || routine.MoveNext()))
                {
                    coroutines.Remove(routine);
                }
            }
            return coroutines.Count > 0;
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 zero => new Vector3();
        public static Vector3 one => new Vector3 { x = 1, y = 1, z = 1 };
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; }
        public int height { get; }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        // In pixels from the rect's corner, as Unity gives it.
        public Vector2 pivot { get; private set; }

        // pivot is given as a fraction of the rect.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { rect = rect, pivot = new Vector2(rect.width * pivot.x, rect.height * pivot.y) };
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // Opens nothing here: the host is told on standard output.
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class AsyncOperation
    {
        internal Task task;
        public bool isDone => task.IsCompleted;
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    // The host delivers a tap on an object to its component that implements this.
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
