// Stand-in for the Unity engine (not Unity's code): the player — scene roots, frame loop, messages, destroys, coroutines, invokes, OnGUI and the interactive console.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // A component that can describe itself in PlayerLoop.Show (null when it has nothing to say).
    public interface IShowable
    {
        string Show();
    }

    public static class PlayerLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        sealed class InvokeEntry { public MonoBehaviour mb; public System.Reflection.MethodInfo m; public double due; public bool cancelled; }
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, double due, int frame)> destroys = new List<(Object, double, int)>();
        static bool inFrame;
        static List<string> guiRecords = new List<string>(), lastGui = new List<string>();
        static string guiClick;

        public static bool QuitRequested { get; internal set; }
        public static string PersistentDataPath { get; set; }
        public static Dictionary<string, Action<string[]>> Commands { get; } = new Dictionary<string, Action<string[]>>();
        public static IEnumerable<GameObject> RootObjects => roots.ToArray();

        // ---- hierarchy walks ----
        static void Walk(GameObject g, bool liveOnly, List<GameObject> res)
        {
            if (liveOnly && !g.active) return;
            res.Add(g);
            foreach (var c in g.tr.children.ToArray()) Walk(c.go, liveOnly, res);
        }
        internal static List<GameObject> AllLive()
        {
            var l = new List<GameObject>();
            foreach (var r in roots.ToArray()) Walk(r, true, l);
            return l;
        }
        static List<MonoBehaviour> LiveBehaviours(string message)
        {
            var l = new List<MonoBehaviour>();
            foreach (var g in AllLive())
                foreach (var c in g.components)
                    if (c is MonoBehaviour mb && mb.m_Enabled && (message == null || Messages.Has(mb.GetType(), message))) l.Add(mb);
            return l;
        }
        static bool LiveEnabled(MonoBehaviour mb) => !mb.destroyed && mb.m_Enabled && mb.go != null && mb.go.Live;
        static string PathOf(GameObject g) => g.tr.parentT == null ? g.name : PathOf(g.tr.parentT.go) + "/" + g.name;

        // NAME#N (as Show marks them) is the Nth live object of that name or path.
        public static GameObject FindActive(string nameOrPath)
        {
            if (string.IsNullOrEmpty(nameOrPath)) return null;
            int nth = 1, hash = nameOrPath.LastIndexOf('#');
            if (hash > 0 && int.TryParse(nameOrPath.Substring(hash + 1), out int n) && n >= 1) { nth = n; nameOrPath = nameOrPath.Substring(0, hash); }
            bool path = nameOrPath.Contains("/");
            foreach (var g in AllLive())
            {
                bool hit = g.name == nameOrPath;
                if (!hit && path) { var p = PathOf(g); hit = p == nameOrPath || p.EndsWith("/" + nameOrPath); }
                if (hit && --nth == 0) return g;
            }
            return null;
        }
        // As NGUI's raycast: an object whose collider is disabled takes no click or press.
        static bool TakesTouch(GameObject g) { var c = g.GetComponent<Collider>(); return c == null || c.enabled; }

        // ---- activation ----
        internal static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Messages.Call(mb, "Awake"); }
            if (mb.m_Enabled && !mb.enabledState && !mb.destroyed && mb.go.Live) { mb.enabledState = true; Messages.Call(mb, "OnEnable"); }
        }
        internal static void Activate(GameObject g)
        {
            if (!g.Live) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && g.Live) AwakeAndEnable(mb);
            foreach (var ch in g.tr.children.ToArray()) if (ch.go.active) Activate(ch.go);
        }
        static void Deactivate(GameObject g)
        {
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    StopCoroutines(mb, null);
                    if (mb.enabledState) { mb.enabledState = false; Messages.Call(mb, "OnDisable"); }
                }
            foreach (var ch in g.tr.children.ToArray()) if (ch.go.active) Deactivate(ch.go);
        }
        internal static void LiveChanged(GameObject g, bool was)
        {
            bool now = g.Live;
            if (!was && now) Activate(g);
            else if (was && !now) Deactivate(g);
        }
        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.m_Enabled && !mb.enabledState) { mb.enabledState = true; Messages.Call(mb, "OnEnable"); }
            else if (!mb.m_Enabled && mb.enabledState) { mb.enabledState = false; Messages.Call(mb, "OnDisable"); }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!Object.Alive(obj)) return;
            destroys.Add((obj, Time.now + delay, inFrame ? Time.frameCount : Time.frameCount + 1));
        }
        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject g) DestroyObject(g);
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb, null);
                    CancelInvokes(mb);
                    if (mb.enabledState) { mb.enabledState = false; Messages.Call(mb, "OnDisable"); }
                    if (mb.awoken && !c.go.isAsset) Messages.Call(mb, "OnDestroy");
                }
                c.go?.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }
        static void DestroyObject(GameObject g)
        {
            var all = new List<GameObject>();
            Walk(g, false, all);
            if (!g.isAsset)
            {
                if (g.Live) Deactivate(g);
                foreach (var x in all)
                    foreach (var c in x.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Messages.Call(mb, "OnDestroy");
            }
            g.tr.Detach();
            foreach (var x in all)
            {
                foreach (var c in x.components)
                {
                    if (c is MonoBehaviour mb) { StopCoroutines(mb, null); CancelInvokes(mb); }
                    c.destroyed = true;
                }
                x.destroyed = true;
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more || co.done)
            {
                co.done = true;
                // A parent waiting on this one goes on in the same pass.
                foreach (var p in coroutines.ToArray())
                    if (p.child == co && !p.done && Time.frameCount >= p.resumeFrame && Object.Alive(p.owner) && p.owner.go.activeInHierarchy) Advance(p);
                return;
            }
            var y = co.routine.Current;
            co.wait = y;
            co.child = null;
            co.resumeFrame = Time.frameCount + 1;
            if (y is WaitForSeconds w) co.resumeTime = Time.now + w.seconds;
            else if (y is Coroutine c) co.child = c;
            else if (y is IEnumerator e) co.child = StartCoroutine(co.owner, e);
        }
        static bool Ready(Coroutine co)
        {
            if (Time.frameCount < co.resumeFrame) return false;
            switch (co.wait)
            {
                case WaitForSeconds _: return Time.now >= co.resumeTime - 1e-6;
                case WWW www: return www.isDone;
                case AsyncOperation op: return op.isDone;
                case Coroutine _:
                case IEnumerator _: return co.child == null || co.child.done;
                default: return true;
            }
        }
        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!Object.Alive(co.owner) || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co)) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }
        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (var c in coroutines) if (c.owner == (object)mb && (which == null || which(c))) c.Stop();
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float time)
        {
            var m = Messages.Find(mb.GetType(), name);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
            invokes.Add(new InvokeEntry { mb = mb, m = m, due = Time.now + time });
        }
        internal static void CancelInvokes(MonoBehaviour mb)
        {
            foreach (var i in invokes) if (i.mb == (object)mb) i.cancelled = true;
        }
        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.cancelled) continue;
                if (!Object.Alive(i.mb)) { i.cancelled = true; continue; }
                if (Time.now < i.due - 1e-6) continue;
                i.cancelled = true;
                Messages.Invoke(i.mb, i.m, null);
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        // ---- OnGUI ----
        internal static bool GuiButton(string text)
        {
            guiRecords.Add("GUI button: " + text);
            return guiClick != null && guiClick == text;
        }
        internal static void GuiLabel(string text) => guiRecords.Add("GUI label: " + text);
        static void GuiPass(string click)
        {
            guiRecords = new List<string>();
            guiClick = click;
            try
            {
                foreach (var mb in LiveBehaviours("OnGUI")) if (LiveEnabled(mb)) Messages.Call(mb, "OnGUI");
            }
            finally { guiClick = null; lastGui = guiRecords; }
        }

        // ---- the frame ----
        public static void Step(float deltaTime)
        {
            inFrame = true;
            try
            {
                // The given delta is used as it is. Unity would cap Time.deltaTime at
                // Time.maximumDeltaTime after a long frame.
                Time.deltaTime = deltaTime;
                Time.now += Time.deltaTime;
                Time.frameCount++;
                var list = LiveBehaviours(null);
                foreach (var mb in list)
                    if (!mb.started && LiveEnabled(mb)) { mb.started = true; Messages.Call(mb, "Start"); }
                // This loop never sends FixedUpdate, unlike Unity's fixed-timestep pass, so code
                // that relies on it never runs here.
                foreach (var mb in list)
                    if (mb.started && LiveEnabled(mb)) Messages.Call(mb, "Update");
                RunInvokes();
                RunCoroutines();
                foreach (var mb in list)
                    if (mb.started && LiveEnabled(mb)) Messages.Call(mb, "LateUpdate");
                // OnGUI runs once per frame here, with no event types. Unity calls OnGUI several
                // times per frame, once for each GUI event such as layout, repaint and input.
                GuiPass(null);
                foreach (var d in destroys.ToArray())
                {
                    if (Time.frameCount < d.frame || Time.now < d.due - 1e-6) continue;
                    destroys.Remove(d);
                    DestroyNow(d.obj);
                }
                SceneManager.CompletePending();
            }
            finally { inFrame = false; }
        }

        public static void Reset()
        {
            foreach (var g in roots.ToArray())
            {
                var all = new List<GameObject>();
                Walk(g, false, all);
                foreach (var x in all) { foreach (var c in x.components) c.destroyed = true; x.destroyed = true; }
            }
            roots.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            inFrame = false;
            Resources.cache.Clear();
            AssetBundle.loaded.Clear();
            SceneManager.Reset();
            Time.Reset();
            Screen.Reset();
            QualitySettings.Reset();
            Application.Reset();
            QuitRequested = false;
            guiRecords = new List<string>();
            lastGui = new List<string>();
            guiClick = null;
        }

        // ---- driving it from outside ----
        public static bool Click(string nameOrPath)
        {
            var g = FindActive(nameOrPath);
            if (g != null && !TakesTouch(g)) return false;
            if (g != null) { g.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver); return true; }
            if (nameOrPath != null && lastGui.Contains("GUI button: " + nameOrPath)) { GuiPass(nameOrPath); return true; }
            return false;
        }
        public static bool Press(string nameOrPath, bool pressed)
        {
            var g = FindActive(nameOrPath);
            if (g == null || (pressed && !TakesTouch(g))) return false; // a release still ends a press, as NGUI's does
            g.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
            return true;
        }

        public static void Show(TextWriter w)
        {
            var seen = new Dictionary<string, int>();
            void Print(GameObject g, int depth)
            {
                if (!g.active) return;
                int k = seen[g.name] = seen.TryGetValue(g.name, out int c0) ? c0 + 1 : 1;
                var line = new System.Text.StringBuilder(new string(' ', depth * 2)).Append(g.name).Append(k > 1 ? "#" + k : "");
                foreach (var c in g.components)
                    if (c is IShowable s)
                    {
                        string t;
                        try { t = s.Show(); } catch (Exception e) { t = "error: " + e.Message; }
                        if (t != null) line.Append("  [").Append(t).Append(']');
                    }
                w.WriteLine(line.ToString());
                foreach (var ch in g.tr.children.ToArray()) Print(ch.go, depth + 1);
            }
            foreach (var r in roots.ToArray()) Print(r, 0);
            foreach (var l in lastGui) w.WriteLine(l);
            w.Flush();
        }

        public static void Run(TextReader input, TextWriter output)
        {
            var queue = new ConcurrentQueue<string>();
            int ended = 0;
            var reader = new Thread(() =>
            {
                try { string l; while ((l = input.ReadLine()) != null) queue.Enqueue(l); }
                catch (Exception) { }
                Volatile.Write(ref ended, 1);
            }) { IsBackground = true, Name = "player input" };
            var extra = new List<string>(Commands.Keys);
            output.WriteLine("commands: show, click NAME, press NAME, release NAME, wait SECONDS, quit" + (extra.Count > 0 ? ", " + string.Join(", ", extra) : ""));
            output.Flush();
            reader.Start();

            var clock = System.Diagnostics.Stopwatch.StartNew();
            double last = 0, waitUntil = 0;
            void Frame()
            {
                double target = last + 1.0 / 30;
                double now = clock.Elapsed.TotalSeconds;
                if (now < target) { Thread.Sleep(TimeSpan.FromSeconds(target - now)); now = clock.Elapsed.TotalSeconds; }
                Step((float)(now - last));
                last = now;
            }
            Frame();
            while (!QuitRequested)
            {
                if (clock.Elapsed.TotalSeconds >= waitUntil)
                {
                    if (queue.TryDequeue(out var line))
                    {
                        double wait = Execute(line, output);
                        output.Flush();
                        if (wait > 0) waitUntil = clock.Elapsed.TotalSeconds + wait;
                        if (QuitRequested) break;
                    }
                    else if (Volatile.Read(ref ended) == 1 && queue.IsEmpty) break;
                }
                Frame();
            }
            output.Flush();
        }

        // Runs one console command; returns seconds to wait (0 for none).
        static double Execute(string line, TextWriter output)
        {
            line = line.Trim();
            if (line.Length == 0) return 0;
            int sp = line.IndexOf(' ');
            string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            try
            {
                switch (cmd)
                {
                    case "show": Show(output); return 0;
                    case "click": if (!Click(rest)) output.WriteLine("no such object or button: " + rest); return 0;
                    case "press": if (!Press(rest, true)) output.WriteLine("no such object: " + rest); return 0;
                    case "release": if (!Press(rest, false)) output.WriteLine("no such object: " + rest); return 0;
                    case "wait":
                        if (double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var s) && s >= 0) return s;
                        output.WriteLine("usage: wait SECONDS");
                        return 0;
                    case "quit": QuitRequested = true; return 0;
                }
                if (Commands.TryGetValue(cmd, out var action))
                {
                    action(rest.Length == 0 ? new string[0] : rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    return 0;
                }
                output.WriteLine("unknown command");
            }
            catch (Exception e) { output.WriteLine("error: " + e.Message); }
            return 0;
        }
    }
}
