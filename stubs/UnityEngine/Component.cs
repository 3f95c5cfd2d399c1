// Stand-in for the Unity engine (not Unity's code): Component, Behaviour and the built-in components (renderers, camera, colliders).

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.tr;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName) => go.SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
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
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        bool ownCopy;
        public int sortingOrder { get; set; }
        /// <summary>
        /// sortingLayerName always reads "Default" and sortingLayerID always 0 here, and neither
        /// can be set, unlike Unity's Renderer.
        /// </summary>
        public string sortingLayerName { get; } = "Default";
        public int sortingLayerID { get; }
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
        }
    }

    /// <summary>
    /// Camera has no members in this stub, unlike Unity's Camera, which has projection, culling and
    /// rendering properties.
    /// </summary>
    public class Camera : Behaviour { }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
    }

    public class BoxCollider : Collider { }
}
