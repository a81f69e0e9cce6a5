// Stand-in for the Unity engine: time, input, screen, scene loading, the log, PlayerPrefs,
// Resources and a ground-only Physics.Raycast.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime => deltaTime;
        public static float realtimeSinceStartup => (float)EngineLoop.now;
    }

    public enum KeyCode { C, V, Escape }

    public static class Input
    {
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        /// <summary>For a host: the key counts as pressed in the next frame.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
        }
    }

    public static class Screen
    {
        public static int width = 1280;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;

        // Every object not kept by DontDestroyOnLoad goes with the old scene; scenes themselves are not shipped.
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            foreach (GameObject go in EngineLoop.scene.ToArray())
            {
                if (go.transform.parent == null && !go.persistent) Object.Destroy(go);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void Log(object message, Object context) => Console.WriteLine(message + " (" + context.name + ")");
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogError(object message, Object context) => Console.WriteLine("Error: " + message + " (" + context.name + ")");
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Resources/path.json beside the program as a TextAsset; else a blank prefab named path, outside the scene.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (File.Exists(file)) return new TextAsset { name = path, text = File.ReadAllText(file) };
            GameObject prefab = new GameObject(path);
            EngineLoop.scene.Remove(prefab);
            return prefab;
        }
    }

    public static class Physics
    {
        /// <summary>Each active Collider on a layer of the mask stands for level ground at its height.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            float nearest = float.MaxValue;
            foreach (Collider ground in Object.FindObjectsOfType<Collider>())
            {
                if (((1 << ground.gameObject.layer) & layerMask) == 0 || direction.y == 0) continue;
                float distance = (ground.transform.position.y - origin.y) / direction.y;
                if (distance < 0 || distance > maxDistance || distance >= nearest) continue;
                nearest = distance;
                hit.point = origin + direction * distance;
            }
            return nearest != float.MaxValue;
        }
    }
}
