// Stand-in for the Unity engine (not Unity's code): time, input, screen, application, saved
// preferences, logging, assets from the Resources folder, and the GUI and gizmo draws, which are
// kept in lists the host can read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float time => (float)Host.time;
    }

    public enum KeyCode { Escape = 27, RightArrow = 275, LeftArrow = 276 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        internal static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static bool GetMouseButton(int button) => mouseHeld[button];
        public static bool GetMouseButtonDown(int button) => mouseDown[button];
        public static bool GetMouseButtonUp(int button) => mouseUp[button];
        /// <summary>
        /// An axis that was never set reads 0 here, unlike Unity, which throws an ArgumentException
        /// for an axis missing from the input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 480;
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; } = "";
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;

        // As in Unity, the load happens at the end of the frame.
        public static void LoadLevel(int index) => Host.pendingLevel = index;

        public static void LoadLevel(string name)
        {
            int index = Host.scenes.FindIndex(s => s.name == name);
            if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else LoadLevel(index);
        }

        public static void OpenURL(string url) => Host.OpenedUrl = url;
        public static void Quit() => Host.QuitCalled = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this in-memory dictionary and only ints are kept, unlike Unity,
        /// which also stores floats and strings and writes them to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Logs.Add(message?.ToString() ?? "Null");
        public static void LogError(object message) => Host.Logs.Add("Error: " + message);
    }

    public static class Resources
    {
        // Finds Resources/<path>.* beside the assembly: .png gives a Texture2D (or a Sprite when
        // one is asked for), .wav an AudioClip; anything missing gives null, as in Unity.
        static Object Load(string path, Type type)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string dir = Path.GetDirectoryName(full);
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
            Object asset = null;
            if (file != null && file.EndsWith(".wav")) asset = new AudioClip();
            else if (file != null && file.EndsWith(".png"))
            {
                byte[] b = File.ReadAllBytes(file);
                asset = type == typeof(Sprite) ? new Sprite() : new Texture2D
                {
                    width = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19],
                    height = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23],
                };
            }
            if (asset == null || !type.IsInstanceOfType(asset)) return null;
            asset.name = Path.GetFileName(path);
            return asset;
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add((position, image, GUIUtility.angle));
    }

    public static class GUIUtility
    {
        internal static float angle;
        /// <summary>
        /// The pivot is ignored and only the summed angle is kept, unlike Unity, which rotates
        /// GUI.matrix about pivotPoint.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUIUtility.angle += angle;
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) => Host.Lines.Add((from, to));
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// min and max are dropped, unlike Unity's RangeAttribute, which keeps them in public
        /// fields for the inspector slider.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}
