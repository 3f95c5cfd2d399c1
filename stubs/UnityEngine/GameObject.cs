// Stand-in for the Unity engine (not Unity's code): GameObject, components lists, activation and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool active = true;
        internal bool isAsset;          // asset (prefab) or a clone under construction: not in the scene, no messages
        internal bool dontDestroyOnLoad;

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            tr = new Transform { go = this };
            components.Add(tr);
            if (!asset) PlayerLoop.roots.Add(this);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (tr.parentT == null || tr.parentT.go.activeInHierarchy);
        internal bool Live => !destroyed && !isAsset && activeInHierarchy;

        public void SetActive(bool value)
        {
            // On a destroyed GameObject this stub silently returns, whereas Unity throws a
            // MissingReferenceException when SetActive is called on a destroyed object.
            if (destroyed || active == value) return;
            bool was = Live;
            active = value;
            PlayerLoop.LiveChanged(this, was);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var res = new List<T>();
            foreach (var c in components) if (c is T t) res.Add(t);
            return res.ToArray();
        }
        public T GetComponentInChildren<T>()
        {
            var l = new List<T>();
            Collect(this, false, l, true);
            return l.Count > 0 ? l[0] : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<T>();
            Collect(this, includeInactive, l, false);
            return l.ToArray();
        }
        static bool Collect<T>(GameObject g, bool inactive, List<T> l, bool first)
        {
            if (!inactive && !g.activeInHierarchy) return false;
            foreach (var c in g.components) if (c is T t) { l.Add(t); if (first) return true; }
            foreach (var ch in g.tr.children.ToArray()) if (Collect(ch.go, inactive, l, first)) return true;
            return false;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (destroyed) throw new InvalidOperationException("AddComponent on a destroyed GameObject");
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: " + type + " is not a concrete Component type");
            if (type == typeof(Transform)) return tr;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (Live && c is MonoBehaviour mb) PlayerLoop.AwakeAndEnable(mb);
            return c;
        }
        // Adds a component without any message (asset building / cloning).
        internal Component AddSilently(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (!destroyed && activeInHierarchy)
            {
                foreach (var c in components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    MethodInfo m = Messages.FindForValue(mb.GetType(), methodName, value);
                    if (m == null) continue;
                    received = true;
                    Messages.Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
