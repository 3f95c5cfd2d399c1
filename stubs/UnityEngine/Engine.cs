// Stand-in for the Unity engine (not Unity's code): Time, Debug, Screen, QualitySettings, Application, scenes, WWW, AssetBundle, Resources, GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        internal static void Reset() { now = 0; deltaTime = 0; frameCount = 0; }
    }

    public interface ILogger
    {
        void Log(object message);
    }

    public static class Debug
    {
        sealed class Logger : ILogger
        {
            public void Log(object message) => Write(LogType.Log, Str(message));
        }
        static readonly object sync = new object();
        public static ILogger logger { get; } = new Logger();

        static string Str(object o) => o == null ? "Null" : o is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : o.ToString();
        internal static void Write(LogType type, string text, string stack = "")
        {
            lock (sync)
            {
                string tag = type == LogType.Log ? "Log" : type == LogType.Warning ? "Warning" : "Error";
                try { Console.Error.WriteLine("[" + tag + "] " + text); } catch { }
                Application.RaiseLog(text, stack ?? "", type);
            }
        }
        public static void Log(object message) => logger.Log(message);
        public static void LogWarning(object message) => Write(LogType.Warning, Str(message));
        public static void LogError(object message) => Write(LogType.Error, Str(message));
        public static void LogException(Exception e) => Write(LogType.Error, e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1136;
        public static int height { get; private set; } = 640;
        public static bool fullScreen { get; private set; }
        /// <summary>
        /// SetResolution changes width, height and fullScreen at once here; Unity applies a
        /// resolution change only after the current frame.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
        internal static void Reset() { width = 1136; height = 640; fullScreen = false; }
    }

    public static class QualitySettings
    {
        internal const int DefaultLevel = 5;   // the highest of the six levels, Fastest (0) to Fantastic (5)
        static int level = DefaultLevel;
        public static int GetQualityLevel() => level;
        /// <summary>
        /// applyExpensiveChanges is ignored here; Unity uses it to decide whether to apply
        /// expensive changes such as anti-aliasing at once.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, DefaultLevel);
        internal static void Reset() { level = DefaultLevel; }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string c, string s, LogType t) => logMessageReceived?.Invoke(c, s, t);
        internal static void Reset() { logMessageReceived = null; }

        public static void Quit() => PlayerLoop.QuitRequested = true;
        /// <summary>
        /// Always LinuxPlayer in this stub, whatever the host system; Unity reports the platform it
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath
        {
            get
            {
                string p = PlayerLoop.PersistentDataPath ?? Path.Combine(Path.GetTempPath(), "unity-persistent");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static string temporaryCachePath => Path.GetTempPath();
        public static string streamingAssetsPath => AppContext.BaseDirectory + "StreamingAssets";
        public static string dataPath => AppContext.BaseDirectory;
        public static AsyncOperation LoadLevelAsync(string levelName) => SceneManager.LoadSceneAsync(levelName);
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public class WWW : IDisposable
    {
        readonly byte[] data;
        AssetBundle bundle;
        bool bundleMade;
        /// <summary>
        /// Always true, since the constructor reads a local file synchronously; Unity's WWW fetches
        /// in the background and reports done later.
        /// </summary>
        public bool isDone => true;
        public byte[] bytes => data;
        public WWW(string url)
        {
            string path = url ?? "";
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = Uri.UnescapeDataString(path.Substring(7));
            else if (path.Contains("://")) return;   // no network in this player
            try { data = File.ReadAllBytes(path); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException) { }
        }
        public AssetBundle assetBundle
        {
            get
            {
                if (!bundleMade) { bundleMade = true; bundle = data == null ? null : AssetBundle.LoadFromMemory(data); }
                return bundle;
            }
        }
        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        readonly List<Object> assets = new List<Object>();
        readonly List<string> scenes = new List<string>();
        readonly HashSet<string> entryNames = new HashSet<string>();
        internal static readonly List<AssetBundle> loaded = new List<AssetBundle>();

        internal static bool HasScene(string name)
        {
            foreach (var b in loaded) if (b.scenes.Contains(name)) return true;
            return false;
        }

        /// <summary>
        /// Bytes are read as a zip archive here: each .unity entry gives a scene name and every
        /// other file one asset. Unity's LoadFromMemory takes its own bundle format instead.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            var b = new AssetBundle();
            try
            {
                using var zip = new ZipArchive(new MemoryStream(binary ?? Array.Empty<byte>()), ZipArchiveMode.Read);
                foreach (var e in zip.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    b.entryNames.Add(e.FullName);
                    string n = Path.GetFileNameWithoutExtension(e.Name), ext = Path.GetExtension(e.Name).ToLowerInvariant();
                    if (ext == ".unity") { b.scenes.Add(n); continue; }
                    using var s = e.Open();
                    var ms = new MemoryStream();
                    s.CopyTo(ms);
                    b.assets.Add(Assets.Make(n, ext, ms.ToArray()));
                }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
                return null;
            }
            foreach (var o in loaded)
                if (o.entryNames.SetEquals(b.entryNames))
                {
                    Debug.LogError("The AssetBundle 'Memory' can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
            loaded.Add(b);
            return b;
        }
        public Object[] LoadAllAssets() => assets.FindAll(Alive).ToArray();
        public void Unload(bool unloadAllLoadedObjects)
        {
            loaded.Remove(this);
            if (unloadAllLoadedObjects) foreach (var a in assets) a.destroyed = true;
            destroyed = true;
        }
    }

    internal static class Assets
    {
        public static Object Make(string name, string ext, byte[] data)
        {
            if (ext == ".png" || ext == ".jpg" || ext == ".jpeg") return new Texture { name = name };
            return new TextAsset(name, data);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static string Root => AppContext.BaseDirectory + "Resources";

        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path)) return null;
            path = path.Replace('\\', '/').Trim('/');
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? ""), file = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            var files = Directory.GetFiles(dir, file + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (var f in files)
            {
                if (Path.GetFileNameWithoutExtension(f) != file || f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                var asset = LoadFile(f);
                if (asset == null) continue;
                if (type.IsInstanceOfType(asset)) return asset;
                if (asset is GameObject g && typeof(Component).IsAssignableFrom(type)) { var c = g.GetComponent(type); if (c != null) return c; }
            }
            return null;
        }
        static Object LoadFile(string f)
        {
            if (cache.TryGetValue(f, out var o) && Object.Alive(o)) return o;
            string ext = Path.GetExtension(f).ToLowerInvariant(), name = Path.GetFileNameWithoutExtension(f);
            if (ext == ".prefab") return PrefabLoader.Load(f, g => cache[f] = g);
            o = Assets.Make(name, ext, File.ReadAllBytes(f));
            cache[f] = o;
            return o;
        }
    }

    public static class GUI
    {
        /// <summary>
        /// The position is ignored and nothing is drawn; the result comes from
        /// PlayerLoop.GuiButton, whereas Unity draws a button in the given rectangle.
        /// </summary>
        public static bool Button(Rect position, string text) => PlayerLoop.GuiButton(text);
    }

    public static class GUILayout
    {
        public static bool Button(string text, params object[] options) => PlayerLoop.GuiButton(text);
        public static void Label(string text, params object[] options) => PlayerLoop.GuiLabel(text);
        /// <summary>
        /// Adds no space in this stub; Unity's GUILayout.Space inserts a gap of the given pixels.
        /// </summary>
        public static void Space(float pixels) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string n;
        internal Scene(string name) { n = name; }
        public string name => n;
        public bool IsValid() => n != null;
        public bool isLoaded => n != null && SceneManager.loadedScenes.Contains(n);
    }

    public static class SceneManager
    {
        internal const string StartScene = "Main";
        internal static readonly List<string> loadedScenes = new List<string> { StartScene };
        internal static string active = StartScene;
        internal static readonly List<(string name, AsyncOperation op, int frame)> pending = new List<(string, AsyncOperation, int)>();

        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneByName(string name) => loadedScenes.Contains(name) ? new Scene(name) : default;
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid() || !scene.isLoaded) return false;
            active = scene.name;
            return true;
        }
        /// <summary>
        /// Only scenes in loaded asset bundles are known here; Unity also loads scenes listed in
        /// the build settings.
        /// </summary>
        internal static bool Known(string name) => AssetBundle.HasScene(name);
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (sceneName == null || !Known(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            var op = new AsyncOperation();
            pending.Add((sceneName, op, Time.frameCount));
            return op;
        }
        // Completes the loads requested before the current frame (single mode).
        internal static void CompletePending()
        {
            foreach (var p in pending.ToArray())
            {
                if (p.frame >= Time.frameCount) continue;
                pending.Remove(p);
                foreach (var g in new List<GameObject>(PlayerLoop.roots))
                    if (!g.dontDestroyOnLoad) PlayerLoop.DestroyNow(g);
                loadedScenes.Clear();
                loadedScenes.Add(p.name);
                active = p.name;
                p.op.isDone = true;
            }
        }
        internal static void Reset()
        {
            loadedScenes.Clear(); loadedScenes.Add(StartScene); active = StartScene;
            pending.Clear();
        }
    }
}
