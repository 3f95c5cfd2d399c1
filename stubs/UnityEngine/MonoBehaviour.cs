// Stand-in for the Unity engine (not Unity's code): MonoBehaviour, coroutines, yield instructions and message lookup by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledState;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (destroyed || go == null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return PlayerLoop.StartCoroutine(this, routine);
        }
        public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this, null);

        public void Invoke(string methodName, float time) => PlayerLoop.AddInvoke(this, methodName, time);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal object wait;
        internal int resumeFrame;
        internal double resumeTime;
        internal Coroutine child;
        internal Coroutine() { }
        internal void Stop() { done = true; child?.Stop(); }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    /// <summary>
    /// No physics step exists in this stub, so a coroutine that yields this resumes at the next
    /// frame's coroutine pass, just as it would after yield return null. In Unity it resumes after
    /// the next FixedUpdate.
    /// </summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    // Finds message methods by name on a type and its bases (any access); results cached per type.
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), List<MethodInfo>> cache = new Dictionary<(Type, string), List<MethodInfo>>();

        static List<MethodInfo> All(Type type, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name), out var list)) return list;
                list = new List<MethodInfo>();
                var seen = new HashSet<string>();
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (var m in t.GetMethods(Flags))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        var ps = m.GetParameters();
                        if (ps.Length > 1) continue;
                        string sig = ps.Length == 0 ? "" : ps[0].ParameterType.FullName ?? ps[0].ParameterType.Name;
                        if (seen.Add(sig)) list.Add(m);   // most derived first; overridden/hidden ones skipped
                    }
                cache[(type, name)] = list;
                return list;
            }
        }

        public static MethodInfo Find(Type type, string name)
        {
            foreach (var m in All(type, name)) if (m.GetParameters().Length == 0) return m;
            return null;
        }

        // A one-parameter method the value can be passed to, else a parameterless one.
        public static MethodInfo FindForValue(Type type, string name, object value)
        {
            MethodInfo none = null;
            foreach (var m in All(type, name))
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) { none ??= m; continue; }
                var pt = ps[0].ParameterType;
                if (value == null ? (!pt.IsValueType || Nullable.GetUnderlyingType(pt) != null) : pt.IsInstanceOfType(value)) return m;
            }
            return none;
        }

        public static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.LogException(e); return null; }
        }

        // Calls a parameterless message if the type declares it; true if it exists.
        public static bool Call(object target, string name)
        {
            var m = Find(target.GetType(), name);
            if (m == null) return false;
            var r = Invoke(target, m, null);
            // Here any parameterless message that returns an IEnumerator is started as a
            // coroutine, Awake and Update included. Unity allows this for Start and some event
            // messages, but reports an error for Awake or Update.
            if (r is IEnumerator e && target is MonoBehaviour mb && mb.go != null && mb.go.activeInHierarchy) mb.StartCoroutine(e);
            return true;
        }
        public static bool Has(Type type, string name) => Find(type, name) != null;
    }
}
