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
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        internal static double levelLoadTime;
        public static float timeSinceLevelLoad => (float)(now - levelLoadTime);
        internal static void Reset() { now = 0; deltaTime = unscaledDeltaTime = unscaledTime = 0; frameCount = 0; timeScale = 1f; levelLoadTime = 0; }
    }

    public interface ILogger
    {
        void Log(object message);
        void LogError(string tag, object message);
    }

    public static class Debug
    {
        sealed class Logger : ILogger
        {
            public void Log(object message) => Write(LogType.Log, Str(message));
            public void LogError(string tag, object message) => Write(LogType.Error, tag + ": " + Str(message));
        }
        static readonly object sync = new object();
        public static ILogger logger { get; } = new Logger();
        public static ILogger unityLogger => logger;
        public static bool isDebugBuild => true;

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
        public static void Log(object message, Object context) => logger.Log(message);
        public static void LogWarning(object message) => Write(LogType.Warning, Str(message));
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, Str(message));
        public static void LogError(object message) => Write(LogType.Error, Str(message));
        public static void LogError(object message, Object context) => Write(LogType.Error, Str(message));
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception e) => Write(LogType.Error, e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Str(message)); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void Break() { }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1136;
        public static int height { get; private set; } = 640;
        public static bool fullScreen { get; set; }
        public static float dpi => 96f;
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
        internal static void Reset() { width = 1136; height = 640; fullScreen = false; }
    }

    public static class QualitySettings
    {
        internal const int DefaultLevel = 5;
        static int level = DefaultLevel;
        public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, names.Length - 1);
        public static int pixelLightCount { get; set; } = 4;
        public static float shadowDistance { get; set; } = 150f;
        public static int antiAliasing { get; set; }
        public static int vSyncCount { get; set; } = 1;
        public static int masterTextureLimit { get; set; }
        internal static void Reset() { level = DefaultLevel; pixelLightCount = 4; shadowDistance = 150f; antiAliasing = 0; vSyncCount = 1; masterTextureLimit = 0; }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string c, string s, LogType t) => logMessageReceived?.Invoke(c, s, t);
        internal static void Reset() { logMessageReceived = null; targetFrameRate = -1; runInBackground = false; }

        public static void Quit() => PlayerLoop.QuitRequested = true;
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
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
        public static string version => "1.0";
        public static string unityVersion => "5.6.0f1";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static AsyncOperation LoadLevelAsync(string levelName) => SceneManager.LoadSceneAsync(levelName);
        public static void LoadLevel(string levelName) => SceneManager.LoadScene(levelName);
        public static string loadedLevelName => SceneManager.GetActiveScene().name;
        public static void OpenURL(string url) { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        internal void Complete() { isDone = true; progress = 1f; completed?.Invoke(this); }
    }

    public class WWW : IDisposable
    {
        readonly byte[] data;
        AssetBundle bundle;
        bool bundleMade;
        public string url { get; }
        public string error { get; }
        public bool isDone => true;
        public float progress => 1f;
        public byte[] bytes => data;
        public string text => data == null ? "" : System.Text.Encoding.UTF8.GetString(data);
        public WWW(string url)
        {
            this.url = url;
            string path = url ?? "";
            if (path.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = Uri.UnescapeDataString(path.Substring(7));
            else if (path.Contains("://")) { error = "Unsupported URL (no network in this player): " + url; return; }
            try { data = File.ReadAllBytes(path); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            { error = "Couldn't open file " + path; }
        }
        public AssetBundle assetBundle
        {
            get
            {
                if (!bundleMade) { bundleMade = true; bundle = data == null ? null : AssetBundle.LoadFromMemory(data); }
                return bundle;
            }
        }
        public Texture2D texture => new Texture2D(Assets.PngSize(data).w, Assets.PngSize(data).h);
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

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return LoadFromMemory(File.ReadAllBytes(path));
        }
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
        public bool isStreamedSceneAssetBundle => scenes.Count > 0;
        public string[] GetAllScenePaths() => scenes.ConvertAll(s => "Assets/" + s + ".unity").ToArray();
        public string[] GetAllAssetNames() => assets.ConvertAll(a => a.name).ToArray();
        public bool Contains(string name) => assets.Exists(a => a.name == name);
        public Object[] LoadAllAssets() => assets.FindAll(Alive).ToArray();
        public T[] LoadAllAssets<T>() where T : Object
        {
            var l = new List<T>();
            foreach (var a in assets) if (a is T t && Alive(a)) l.Add(t);
            return l.ToArray();
        }
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
        public Object LoadAsset(string name, Type type)
        {
            string n = Path.GetFileNameWithoutExtension(name ?? "");
            foreach (var a in assets) if (Alive(a) && a.name == n && type.IsInstanceOfType(a)) return a;
            return null;
        }
        public void Unload(bool unloadAllLoadedObjects)
        {
            loaded.Remove(this);
            if (unloadAllLoadedObjects) foreach (var a in assets) a.destroyed = true;
            destroyed = true;
        }
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (var b in loaded.ToArray()) b.Unload(unloadAllObjects); }
    }

    internal static class Assets
    {
        public static Object Make(string name, string ext, byte[] data)
        {
            if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
            {
                var (w, h) = PngSize(data);
                return new Texture2D(w, h) { name = name };
            }
            return new TextAsset(name, data);
        }
        public static (int w, int h) PngSize(byte[] d)
        {
            if (d != null && d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
                return ((d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19], (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23]);
            return (2, 2);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static string Root => PlayerLoop.ResourcesRoot ?? AppContext.BaseDirectory + "Resources";

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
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
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var l = new List<T>();
            string dir = Path.Combine(Root, path ?? "");
            if (!Directory.Exists(dir)) return l.ToArray();
            foreach (var f in Directory.GetFiles(dir))
            {
                if (f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase)) continue;
                if (LoadFile(f) is T t) l.Add(t);
            }
            return l.ToArray();
        }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
        public static void UnloadAsset(Object asset) { }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static int depth { get; set; }
        public static bool Button(Rect position, string text) => PlayerLoop.GuiButton(text);
        public static void Label(Rect position, string text) => PlayerLoop.GuiLabel(text);
        public static void Box(Rect position, string text) => PlayerLoop.GuiLabel(text);
    }

    public static class GUILayout
    {
        public static bool Button(string text, params object[] options) => PlayerLoop.GuiButton(text);
        public static void Label(string text, params object[] options) => PlayerLoop.GuiLabel(text);
        public static void Box(string text, params object[] options) => PlayerLoop.GuiLabel(text);
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params object[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params object[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static object Width(float w) => null;
        public static object Height(float h) => null;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string n;
        internal Scene(string name) { n = name; }
        public string name => n;
        public string path => n == null ? null : "Assets/" + n + ".unity";
        public bool IsValid() => n != null;
        public bool isLoaded => n != null && SceneManager.loadedScenes.Contains(n);
        public int buildIndex => -1;
        public GameObject[] GetRootGameObjects() => n == SceneManager.active ? new List<GameObject>(PlayerLoop.RootObjects).ToArray() : new GameObject[0];
        public static bool operator ==(Scene a, Scene b) => a.n == b.n;
        public static bool operator !=(Scene a, Scene b) => a.n != b.n;
        public override bool Equals(object o) => o is Scene s && s.n == n;
        public override int GetHashCode() => n?.GetHashCode() ?? 0;
    }

    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        internal const string StartScene = "Main";
        internal static readonly List<string> loadedScenes = new List<string> { StartScene };
        internal static string active = StartScene;
        internal static readonly HashSet<string> registered = new HashSet<string>();
        internal static readonly List<(string name, AsyncOperation op, int frame)> pending = new List<(string, AsyncOperation, int)>();

        public static int sceneCount => loadedScenes.Count;
        public static Scene GetActiveScene() => new Scene(active);
        public static Scene GetSceneAt(int index) => new Scene(loadedScenes[index]);
        public static Scene GetSceneByName(string name) => loadedScenes.Contains(name) ? new Scene(name) : default;
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid() || !scene.isLoaded) return false;
            active = scene.name;
            return true;
        }
        internal static bool Known(string name) => registered.Contains(name) || AssetBundle.HasScene(name);
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (sceneName == null || !Known(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            var op = new AsyncOperation { progress = 0f };
            pending.Add((sceneName, op, Time.frameCount));
            return op;
        }
        // Completes the loads requested before the current frame (single mode).
        internal static void CompletePending()
        {
            foreach (var p in pending.ToArray())
            {
                if (p.frame >= Time.frameCount) continue;
                if (!p.op.allowSceneActivation) { p.op.progress = 0.9f; continue; }
                pending.Remove(p);
                foreach (var g in new List<GameObject>(PlayerLoop.roots))
                    if (!g.dontDestroyOnLoad) PlayerLoop.DestroyNow(g);
                loadedScenes.Clear();
                loadedScenes.Add(p.name);
                active = p.name;
                Time.levelLoadTime = Time.now;
                p.op.Complete();
            }
        }
        internal static void Reset()
        {
            loadedScenes.Clear(); loadedScenes.Add(StartScene); active = StartScene;
            registered.Clear(); pending.Clear();
        }
    }
}
