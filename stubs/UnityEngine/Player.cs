// Stand-in for the Unity player's services: Time, Input, Screen, Application, PlayerPrefs (kept in
// a file under persistentDataPath), Debug, LayerMask and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static float deltaTimeValue;
        /// <summary>Scaled seconds since the start; frozen while timeScale is 0.</summary>
        public static float time { get { return (float)Engine.time; } }
        /// <summary>Scaled frame time; the fixed step inside FixedUpdate.</summary>
        public static float deltaTime { get { return Engine.inFixedStep ? fixedDeltaTime : deltaTimeValue; } }
        /// <summary>
        /// Read-only here and tied to the engine's frame length, whereas Unity lets scripts set
        /// fixedDeltaTime.
        /// </summary>
        public static float fixedDeltaTime { get { return Engine.FrameLength; } }
        public static float timeScale { get; set; } = 1;
        /// <summary>Real seconds since the start, unaffected by timeScale.</summary>
        public static float realtimeSinceStartup { get { return (float)Engine.realTime; } }
        internal static float unscaledDeltaTime { get { return Engine.FrameLength; } }
    }

    public static class Input
    {
        /// <summary>The steering axis, set by the host's axis command.</summary>
        public static float HorizontalAxis;
        /// <summary>
        /// Every axis but Horizontal reads 0 here, with no keys or joystick behind it.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Horizontal" ? HorizontalAxis : 0f; }
        /// <summary>
        /// These are fixed values, so no tilt and no touches are ever reported.
        /// </summary>
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed whatever the window, whereas Unity reports the real one.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        /// <summary>The save folder; the host and the tests point it at a folder of their own.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "save");

        public static void LoadLevel(string name) { Engine.RequestLoad(name); }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }

        /// <summary>
        /// The address is only logged; unlike Unity, nothing is opened.
        /// </summary>
        public static void OpenURL(string url) { Engine.Log.WriteLine("[OpenURL] " + url); }

        /// <summary>No renderer here: writes an empty file where the screenshot would go.</summary>
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(persistentDataPath);
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
            Engine.Log.WriteLine("[CaptureScreenshot] " + filename);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
        }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }

        /// <summary>Writes every value to the file now.</summary>
        public static void Save()
        {
            if (values == null) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log.WriteLine(message); }
        public static void LogError(object message) { Engine.Log.WriteLine("[error] " + message); }
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Road" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }

    /// <summary>
    /// The type argument is ignored, so adding the script adds no required component, unlike Unity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
