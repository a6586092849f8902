// Stand-in for the game engine (UnityEngine): time, screen, input, immediate-mode GUI, saved
// preferences, scene loading, quality settings and the log. Not the engine's code; the host feeds
// the input and reads what the GUI drew.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch[] touches = new Touch[0];
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [Serializable]
    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    [Serializable]
    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    // What one OnGUI call drew: kind is box, button or texture; origin top-left.
    public class GuiItem
    {
        public string kind, text, style, background;
        public Rect rect;
    }

    // Each pass records what it drew; a button returns true on the pass where the host's click lies in it.
    public static class GUI
    {
        public static Color color = Color.white;
        internal static Vector2? click;
        internal static List<GuiItem> drawing = new List<GuiItem>();
        internal static List<GuiItem> lastPass = new List<GuiItem>();

        internal static void beginPass() { drawing = new List<GuiItem>(); }
        internal static void endPass() { lastPass = drawing; click = null; }

        static void record(string kind, Rect r, string text, GUIStyle style, Texture texture)
        {
            Texture background = texture ?? (style != null ? style.normal.background : null);
            drawing.Add(new GuiItem { kind = kind, rect = r, text = text, style = style != null ? style.name : "", background = background ? background.name : "" });
        }

        public static void Box(Rect position, string text, GUIStyle style) { record("box", position, text, style, null); }
        public static void DrawTexture(Rect position, Texture image) { record("texture", position, "", null, image); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            record("button", position, text, style, null);
            if (click == null || !position.Contains(click.Value)) return false;
            click = null;
            return true;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    // A load swaps the scene at the end of the frame.
    public static class Application
    {
        public static int targetFrameRate = -1;
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) { Engine.levelToLoad = index; }
        public static void LoadLevel(string name)
        {
            int index = Engine.scenes.FindIndex(s => s.Key == name);
            if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else LoadLevel(index);
        }
        public static void Quit() { EngineHost.quit = true; Debug.Log("Application.Quit: the game closes"); }
    }

    public static class QualitySettings
    {
        internal static int level = 3;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
        /// <summary>
        /// The second argument is ignored here. In Unity it says whether expensive changes such as
        /// anti-aliasing are applied at once.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing here. Unity unloads assets that are no longer referenced and returns an
        /// operation that can be waited on.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.write(message + ""); }
        public static void LogError(object message) { EngineHost.write("Error: " + message); }
    }
}
