// Stand-in for the Unity engine (not Unity's code): Transform hierarchy and local/world space.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a parent link, a child list and local position, rotation and scale, and derives world
    /// values by composing each ancestor's position, rotation and per-axis scale; SetParent unlinks
    /// the object from its old parent or from the PlayerLoop root list, links it to the new one,
    /// copies the asset flag down the subtree and, when worldPositionStays is set, rewrites the
    /// local values so the world ones stay the same.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

        public Vector3 position
        {
            get => parentT == null ? m_LocalPosition : parentT.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? m_LocalRotation : parentT.rotation * m_LocalRotation;
            set => m_LocalRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 lossyScale => parentT == null ? m_LocalScale : Vector3.Scale(parentT.lossyScale, m_LocalScale);

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p) => Vector3.Scale(Inv(lossyScale), Quaternion.Inverse(rotation) * (p - position));
        static Vector3 Inv(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (destroyed) return;
            if (!Alive(p)) p = null;
            if (ReferenceEquals(p, parentT)) return;
            if (p != null && p.IsChildOf(this)) { Debug.LogError("Cannot set the parent of " + name + " to one of its children"); return; }
            bool was = go.Live;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            Detach();
            parentT = p;
            if (p != null)
            {
                p.children.Add(this);
                if (go.isAsset != p.go.isAsset) SetAsset(this, p.go.isAsset);
            }
            else if (!go.isAsset) PlayerLoop.roots.Add(go);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                m_LocalScale = p == null ? ws : Vector3.Scale(ws, Inv(p.lossyScale));
            }
            PlayerLoop.LiveChanged(go, was);
        }
        internal void Detach()
        {
            if (parentT != null) parentT.children.Remove(this);
            else PlayerLoop.roots.Remove(go);
            parentT = null;
        }
        // Parents without any message or world-space adjustment (asset building).
        internal void SetParentRaw(Transform p)
        {
            Detach();
            parentT = p;
            if (p != null) p.children.Add(this);
            else if (!go.isAsset) PlayerLoop.roots.Add(go);
        }
        internal static void SetAsset(Transform t, bool asset)
        {
            t.go.isAsset = asset;
            foreach (var c in t.children) SetAsset(c, asset);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public Transform Find(string path)
        {
            if (path == null) return null;
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var c in t.children) if (c.go.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public bool IsChildOf(Transform p)
        {
            if (ReferenceEquals(p, null)) return false;
            for (var t = this; t != null; t = t.parentT) if (ReferenceEquals(t, p)) return true;
            return false;
        }
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
