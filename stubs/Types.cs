// Stand-in for the Unity engine's plain types, components, saved settings, time, input and scene
// manager: only what the game's scripts call. Art (materials, sprites, clips) is a blank, named placeholder.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    public class Material : Object
    {
        public Material(string name) : base(name) { }
    }

    public class Sprite : Object
    {
        public Sprite(string name) : base(name) { }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) : base(name) { }
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class ParticleSystem : Component
    {
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Only logs "sound: " and the clip's name, where Unity's AudioSource plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => StandIn.Log("sound: " + clip.name);
    }

    /// <summary>Kept for the session only.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return saved.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { saved[key] = value; }
        public static void SetFloat(string key, float value) { saved[key] = value; }
        public static void SetString(string key, string value) { saved[key] = value; }
        public static void DeleteAll() { saved.Clear(); }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The maximum is left out.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Time
    {
        /// <summary>
        /// A writable field here, where Unity's Time.deltaTime is a read-only property the engine
        /// updates each frame.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static int touchCount => StandIn.Touches.Length;

        public static Touch GetTouch(int index) => StandIn.Touches[index];
    }

    public static class Debug
    {
        public static void Log(object message) => StandIn.Log(message.ToString());
    }

    public static class Application
    {
        public static int loadedLevel;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string shown = "";

        public string text
        {
            get { return shown; }
            set
            {
                // Logs the object's name and the new text on each change, which Unity's Text does
                // not do. Setting the same text again logs nothing.
                if (value == shown)
                    return;
                shown = value;
                StandIn.Log(name + ": " + value);
            }
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => StandIn.LoadScene(sceneBuildIndex);

        public static void LoadScene(string sceneName) => StandIn.LoadScene(Array.IndexOf(StandIn.SceneNames, sceneName));
    }
}
