// Stand-in for the Unity engine (not Unity's code): Component, Behaviour and the built-in components (renderers, camera, colliders).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }
        public bool CompareTag(string t) => go.CompareTag(t);

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public Component[] GetComponents(Type type) => go.GetComponents(type);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type) => go.GetComponentInChildren(type);
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => go.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);

        public void SendMessage(string methodName) => go.SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, null, options);
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && go != null && go.Live && mb.awoken && !destroyed) PlayerLoop.EnabledChanged(mb);
            }
        }
        public bool isActiveAndEnabled => m_Enabled && go != null && go.activeInHierarchy;
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material m_Material;
        bool ownCopy;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public bool isVisible => m_Enabled && go != null && go.activeInHierarchy;
        public Material sharedMaterial { get => m_Material; set { m_Material = value; ownCopy = false; } }
        public Material material
        {
            get
            {
                if (!ownCopy)
                {
                    m_Material = Alive(m_Material) ? new Material(m_Material) { name = m_Material.name + " (Instance)" } : new Material();
                    ownCopy = true;
                }
                return m_Material;
            }
            set { m_Material = value; ownCopy = true; }
        }
        public Material[] sharedMaterials
        {
            get => m_Material == null ? new Material[0] : new[] { m_Material };
            set => sharedMaterial = value != null && value.Length > 0 ? value[0] : null;
        }
        public Material[] materials
        {
            get => new[] { material };
            set => material = value != null && value.Length > 0 ? value[0] : null;
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        [SerializeField] public float depth;
        [SerializeField] public bool orthographic;
        [SerializeField] public float orthographicSize = 5f;
        [SerializeField] public float fieldOfView = 60f;
        [SerializeField] public float nearClipPlane = 0.3f;
        [SerializeField] public float farClipPlane = 1000f;
        [SerializeField] public int cullingMask = -1;
        [SerializeField] public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        // The first enabled camera tagged "MainCamera" in the scene.
        public static Camera main
        {
            get
            {
                foreach (var g in PlayerLoop.AllLive())
                    if (g.tag == "MainCamera")
                        foreach (var c in g.components) if (c is Camera cam && cam.enabled) return cam;
                return null;
            }
        }
        public static Camera current => main;
        public static Camera[] allCameras => Array.ConvertAll(FindObjectsOfType(typeof(Camera)), o => (Camera)o);
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] public bool isTrigger;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] public Vector3 size = Vector3.one;
        [SerializeField] public Vector3 center;
    }
}
