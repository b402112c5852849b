// Stand-in for the Unity engine: only the members that the scripts in src/ and the start call.
// No scene is loaded and nothing is drawn; the screen is shown as lines on standard output.
using System;
using System.Collections;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// No scene is loaded here, so there is nothing for it to keep.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Nothing is drawn here, so the object is only reported gone.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Debug.Log(((GameObject)obj).name + " destroyed");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Runs the first step at once and each later step after the WaitForSeconds that it
        /// yielded, in real time, while the program goes on.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            Task.Delay(TimeSpan.FromSeconds(wait == null ? 0 : wait.seconds)).ContinueWith(task => StartCoroutine(routine));
        }
    }

    public class GameObject : Object
    {
        public string name;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public bool activeSelf { get { return active; } }

        /// <summary>
        /// No parents here, so this is the object's own state.
        /// </summary>
        public bool activeInHierarchy { get { return active; } }

        public void SetActive(bool value)
        {
            active = value;
            Debug.Log(name + " active: " + value);
        }

        /// <summary>
        /// Awake and Start are left to the start, as the engine would call them.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            return component;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
