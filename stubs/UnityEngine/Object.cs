// Stand-in for the Unity engine (not Unity's code): Object base class, asset types, attributes and small enums.
using System;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int id = Interlocked.Increment(ref nextId);
        string objName = "";
        internal bool destroyed;

        public virtual string name { get => objName; set => objName = value ?? ""; }

        internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);

        static bool Same(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null), bn = ReferenceEquals(b, null);
            if (an && bn) return true;
            if (bn) return a.destroyed;
            if (an) return b.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) => Same(a, b);
        public static bool operator !=(Object a, Object b) => !Same(a, b);
        public override bool Equals(object other)
        {
            if (other == null) return destroyed;
            return other is Object o && Same(this, o);
        }
        public override int GetHashCode() => id;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        internal virtual Object CloneAsset()
        {
            var c = (Object)MemberwiseClone();
            c.id = Interlocked.Increment(ref nextId);
            c.destroyed = false;
            return c;
        }

        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null);
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null);

        public static void Destroy(Object obj) => PlayerLoop.ScheduleDestroy(obj, 0f);
        public static void Destroy(Object obj, float t) => PlayerLoop.ScheduleDestroy(obj, t);
        /// <summary>
        /// This stub ignores allowDestroyingAssets and destroys assets as readily as scene objects.
        /// Unity refuses to destroy an asset unless that argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => PlayerLoop.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (!Alive(g)) return;
            g.transform.root.gameObject.dontDestroyOnLoad = true;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var so = (T)Activator.CreateInstance(typeof(T), true);
            Messages.Call(so, "Awake");
            Messages.Call(so, "OnEnable");
            return so;
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        public Material() { }
        public Material(Material source)
        {
            if (ReferenceEquals(source, null)) return;
            name = source.name;
            mainTextureOffset = source.mainTextureOffset;
        }
        internal override Object CloneAsset() => new Material(this);
    }

    public class Texture : Object { }

    public class TextAsset : Object
    {
        byte[] data = Array.Empty<byte>();
        string str;
        internal TextAsset(string name, byte[] bytes) { this.name = name; data = bytes ?? Array.Empty<byte>(); }
        public string text => str ??= DecodeText(data);
        static string DecodeText(byte[] b)
        {
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return System.Text.Encoding.UTF8.GetString(b, 3, b.Length - 3);
            return System.Text.Encoding.UTF8.GetString(b);
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum LogType { Error = 0, Warning = 2, Log = 3 }
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
