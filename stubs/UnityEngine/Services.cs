// Stand-in for Unity's static services: Time, Input, Screen, GUI, Debug, Application, Resources, and
// the asset types they hand out. Input is set by the host from a person's commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }
        /// <summary>
        /// Returns the scaled game time that only Advance moves, whereas Unity's
        /// realtimeSinceStartup is wall-clock time that timeScale does not affect.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
        internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; frameCount++; }
        internal static void Reset() { time = 0; deltaTime = 0; frameCount = 0; timeScale = 1f; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }
    public enum KeyCode { None, Escape, Return, Space, Backspace, Menu, Home }

    public static class Input
    {
        static readonly HashSet<string> keys = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly bool[] mouse = new bool[3];
        static readonly List<Touch> touchList = new List<Touch>();
        public static Vector3 mousePosition;

        // ---- set by the host ----
        public static void SetKey(string key, bool pressed)
        {
            key = key.ToLowerInvariant();
            if (pressed && keys.Add(key)) down.Add(key);
            if (!pressed && keys.Remove(key)) up.Add(key);
        }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void SetMouse(int button, bool pressed, Vector3 position) { mouse[button] = pressed; mousePosition = position; }
        public static void SetTouches(params Touch[] t) { touchList.Clear(); touchList.AddRange(t); }
        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            // A touch that began or ended is reported for one frame; afterwards it stays put.
            for (int i = 0; i < touchList.Count; i++)
            {
                Touch t = touchList[i];
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { touchList.RemoveAt(i--); continue; }
                t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touchList[i] = t;
            }
        }
        internal static void Reset() { keys.Clear(); down.Clear(); up.Clear(); axes.Clear(); touchList.Clear(); Array.Clear(mouse, 0, 3); mousePosition = Vector3.zero; }

        // ---- read by the scripts ----
        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
        /// <summary>
        /// True when an axis of that name is nonzero or a key of the same lowercased name is held;
        /// Unity instead reads buttons defined in its input settings.
        /// </summary>
        public static bool GetButton(string name) { return GetAxis(name) != 0f || keys.Contains(name.ToLowerInvariant()); }
        public static bool GetKey(string key) { return keys.Contains(key.ToLowerInvariant()); }
        public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
        public static bool GetKeyDown(string key) { return down.Contains(key.ToLowerInvariant()); }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
        public static bool GetKeyUp(string key) { return up.Contains(key.ToLowerInvariant()); }
        public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString()); }
        public static bool GetMouseButton(int b) { return mouse[b]; }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch GetTouch(int i) { return touchList[i]; }
        public static Touch[] touches { get { return touchList.ToArray(); } }
    }

    public static class Screen
    {
        static int Setting(string name, int fallback)
        {
            int v;
            return int.TryParse(Environment.GetEnvironmentVariable(name), out v) && v > 0 ? v : fallback;
        }
        /// <summary>Screen size from GAME_SCREEN_WIDTH / GAME_SCREEN_HEIGHT, 960x640 by default.</summary>
        public static int width { get { return Setting("GAME_SCREEN_WIDTH", 960); } }
        public static int height { get { return Setting("GAME_SCREEN_HEIGHT", 640); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out.WriteLine(message); }
        /// <summary>
        /// Warnings and errors are written exactly like plain logs, with no level mark, whereas
        /// Unity keeps the three log types apart.
        /// </summary>
        public static void LogWarning(object message) { Engine.Out.WriteLine(message); }
        public static void LogError(object message) { Engine.Out.WriteLine(message); }
    }

    /// <summary>Nothing is drawn: each draw is traced so that a run can be read.</summary>
    public static class GUI
    {
        public static Color color = Color.white;
        internal static float pivotAngle;
        internal static Vector2 pivot;
        /// <summary>Every draw of the frame, in order, for tests and the host's trace.</summary>
        public static readonly List<string> Draws = new List<string>();
        public static bool TraceDraws = true;
        internal static void BeginFrame() { color = Color.white; pivotAngle = 0; Draws.Clear(); }
        internal static void Reset() { BeginFrame(); }
        public static void DrawTexture(Rect position, Texture image)
        {
            if (Event.current.type != EventType.Repaint) return;
            string line = string.Format(CultureInfo.InvariantCulture, "[draw] {0} {1} a={2:F2} rot={3:F1}",
                image != null ? image.name : "null", position, color.a, pivotAngle);
            Draws.Add(line);
            if (TraceDraws) Engine.Out.WriteLine(line);
        }
    }
    public enum EventType { Layout, Repaint }
    /// <summary>The GUI event OnGUI is called for: each frame a Layout, then a Repaint that draws.</summary>
    public class Event
    {
        public static Event current = new Event();
        /// <summary>
        /// Stays Repaint unless a caller sets it, so every OnGUI call draws, while Unity sends a
        /// Layout event before each Repaint.
        /// </summary>
        public EventType type = EventType.Repaint;
    }
    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            // An angle of 0 resets the stored angle to 0, while Unity multiplies GUI.matrix, where
            // a zero angle changes nothing.
            GUI.pivotAngle = angle == 0 ? 0 : GUI.pivotAngle + angle;
            GUI.pivot = pivotPoint;
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
    public enum SystemLanguage { English, Korean, Unknown }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }
        /// <summary>The game's data folder: GAME_DATA_PATH, or the working directory's "Data".</summary>
        public static string dataPath
        {
            get { return Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "Data"); }
        }
        /// <summary>Where saves go: GAME_SAVE_PATH, or the working directory's "SaveData".</summary>
        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("GAME_SAVE_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "SaveData"); }
        }
        /// <summary>A desktop player; a test may set a phone's, whose paths read touches.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage
        {
            // Only Korean or English is ever reported; Unity names many other languages.
            get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ko" ? SystemLanguage.Korean : SystemLanguage.English; }
        }
        public static void OpenURL(string url) { Engine.Out.WriteLine("[OpenURL] " + url); }
        public static bool isQuitting;
        public static void Quit() { isQuitting = true; Engine.Out.WriteLine("[Quit]"); }
    }

    public class Texture : Object
    {
        public int width, height;
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        internal static Texture2D FromPng(string name, byte[] png)
        {
            // The size is read from the PNG header (IHDR width and height, big-endian).
            int w = png.Length >= 24 ? png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19] : 0;
            int h = png.Length >= 24 ? png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23] : 0;
            return new Texture2D(w, h) { name = name };
        }
    }
    public class AudioClip : Object
    {
        public float length;
        internal static AudioClip FromWav(string name, byte[] wav)
        {
            // length = data bytes / byte rate, from the RIFF header.
            int byteRate = wav.Length >= 32 ? BitConverter.ToInt32(wav, 28) : 0;
            int pos = 12, data = 0;
            while (pos + 8 <= wav.Length)
            {
                int size = BitConverter.ToInt32(wav, pos + 4);
                if (wav[pos] == 'd' && wav[pos + 1] == 'a' && wav[pos + 2] == 't' && wav[pos + 3] == 'a') { data = size; break; }
                pos += 8 + size;
            }
            return new AudioClip { name = name, length = byteRate > 0 ? (float)data / byteRate : 0f };
        }
    }
    public class TextAsset : Object
    {
        public byte[] bytes;
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        /// <summary>As in Unity, the text itself.</summary>
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;.* or a prefab the host registered under that path.</summary>
        public static Object Load(string path)
        {
            GameObject prefab;
            if (Engine.Prefabs.TryGetValue(path, out prefab)) return prefab;
            string dir = Path.Combine(Engine.ResourcesPath, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                Object o = FromFile(path, file);
                if (o != null) return o;
            }
            return null;
        }
        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            return o != null && type.IsInstanceOfType(o) ? o : null;
        }
        internal static Object FromFile(string path, string file)
        {
            string name = Path.GetFileName(path);
            return FromBytes(name, Path.GetExtension(file), File.ReadAllBytes(file));
        }
        internal static Object FromBytes(string name, string ext, byte[] bytes)
        {
            switch (ext.ToLowerInvariant())
            {
                case ".png": return Texture2D.FromPng(name, bytes);
                case ".wav": return AudioClip.FromWav(name, bytes);
                case ".txt": case ".bytes": case ".csv": case ".xml": case ".json": return new TextAsset { name = name, bytes = bytes };
                default: return null;
            }
        }
        /// <summary>
        /// Both bodies are empty, so nothing is freed, unlike in Unity.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
        public static void UnloadUnusedAssets() { }
    }
}

namespace UnityEngine
{
    public static class SystemInfo
    {
        /// <summary>A stable id of this machine, like a phone's unique id.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                // The id is a hash of the machine and user names, not of any hardware id as in
                // Unity.
                string id = Environment.MachineName + "/" + Environment.UserName;
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(id))).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
