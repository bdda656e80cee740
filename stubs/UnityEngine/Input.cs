// Stands in for the Unity engine's device and platform side (Input, Gyroscope, Application,
// PlayerPrefs, Camera, SceneManager). The host sets the readings that a device would give.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { G }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, WindowsEditor, OSXEditor, OSXPlayer, Android, IPhonePlayer }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 gravity, rotationRate;
        public Quaternion attitude;
    }

    public static class Input
    {
        public static Gyroscope gyro { get; } = new Gyroscope();

        /// <summary>Host: the fingers on the screen by id, at positions in world units.</summary>
        public static readonly Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();

        /// <summary>Host: the keys held down.</summary>
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount => fingers.Count;

        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Application
    {
        /// <summary>Host sets it; this machine by default.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    /// <summary>The saved settings of the larger program; the host sets them.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static string GetString(string key) => values.TryGetValue(key, out var v) ? (string)v : "";
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) ? (float)v : 0f;
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();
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
        private static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>Unloads the current scene's objects and makes the named one active.</summary>
        public static void LoadSceneAsync(string sceneName)
        {
            foreach (var gameObject in GameObject.all.Where(g => !g.persistent).ToList()) gameObject.Destroy();
            active.name = sceneName;
        }
    }
}
