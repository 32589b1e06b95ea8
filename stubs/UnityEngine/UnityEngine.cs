// A stand-in for the Unity engine's scripting API, not Unity: only the members that the scripts,
// the example and the tests call. Nothing is drawn, nothing rotates and there is no physics; the
// host (example/) builds the objects, sets each frame's keys, axes and deltaTime, and delivers
// Start, Update and the trigger messages with SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Nothing rotates here, so a direction comes back as it is.
        public Vector3 TransformDirection(Vector3 direction) => direction;
    }

    public class GameObject
    {
        // Every object made so far; Find takes the newest, so a new scene hides an earlier one.
        static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.FindLast(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        // Calls the method of that name, private or not, on every component that has one.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Collider : Component
    {
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position;
            transform.position = new Vector3(p.x + motion.x, p.y + motion.y, p.z + motion.z);
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity;
    }

    public class LineRenderer : Component
    {
        public bool enabled = true;
    }

    // The stand-in's speaker: Play writes the sound's name to the console.
    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("(sound: " + gameObject.name + ")");
        }
    }

    public enum KeyCode { Escape }

    // The host sets the frame's keys and axes; a key is down on the frame it is pressed only.
    public static class Input
    {
        public static HashSet<string> keys = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(string name) => keys.Contains(name);

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLower());

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        // As in Unity, the integer form never returns max.
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.Audio
{
    // The scripts only name this namespace in a using; another assembly sees a namespace through a type.
    public class AudioMixer { }
}
