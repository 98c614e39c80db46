// A plain stand-in for the Unity engine, not Unity's code: the members src/ calls, and the host's side.
// What the engine would show or play is written to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.UI { }

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new();
        static List<(float at, IEnumerator routine)> waiting = new();
        static float clock;

        public static void NewScene() => (objects, waiting, clock) = (new(), new(), 0);

        internal static void Run(IEnumerator routine)
        {
            // Every yield must be a WaitForSeconds here, unlike Unity, which also accepts null and
            // other yields.
            if (routine.MoveNext()) waiting.Add((clock + ((WaitForSeconds)routine.Current).seconds, routine));
        }

        // Lets game time pass, resuming each coroutine when its wait is over.
        public static void Wait(float seconds)
        {
            float end = clock + seconds;
            while (waiting.Count > 0 && waiting.MinBy(w => w.at) is var next && next.at <= end)
            {
                waiting.Remove(next);
                clock = next.at;
                Run(next.routine);
            }
            clock = end;
        }
    }

    public struct Vector3 { }

    public class Transform { public Vector3 position; }

    public class GameObject
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform = new();
        readonly List<Component> components = new();

        public GameObject() => Engine.objects.Add(this);

        /// <summary>
        /// This finds inactive objects too and gives null for an undefined tag, unlike Unity, which
        /// skips inactive objects and throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        // Calls the named method, private or not, on each script.
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no script has is skipped silently, whereas Unity by default logs an
            // error.
            foreach (var script in components.OfType<MonoBehaviour>())
                script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(script, value == null ? null : new[] { value });
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public string tag => gameObject.tag;
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { public void StartCoroutine(IEnumerator routine) => Engine.Run(routine); }

    public class Collider2D : Component { }

    public class Animator : Component { public void SetTrigger(string name) => Console.WriteLine($"{tag}: {name}"); }

    public class AudioClip { public string name; }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Console.WriteLine("audio: " + clip.name);
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public class WaitForSeconds(float seconds) { public float seconds = seconds; }
}
