/*
 * Applies the inspector-settable sortorder to the sortingOrder of every Renderer found under this
 * object at Awake, inactive ones included, and rewrites them only when the value has changed since
 * the last write.
 */
using UnityEngine;

public class MeshSortOrderMng : MonoBehaviour
{
	public int sortorder;
	/// <summary>
	/// Starts at 0, so a sortorder of 0 is never written to the renderers.
	/// </summary>
	private int lastsort;
	[System.NonSerializedAttribute]
	private Renderer[] m_renderers = null;

	public int Sortorder { 
		get {
			return sortorder;
		}
		set {
			sortorder = value;
		}
	}

	void Awake()
	{
		m_renderers = GetComponentsInChildren<Renderer>(true);
	}

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (sortorder != lastsort) {
			foreach (var item in m_renderers) {
				if (item) {
					item.sortingOrder = sortorder;
					Debug.Log(item.sortingLayerName+""+item.sortingLayerID);
				}
			}
			lastsort = sortorder;
		}
	}
}
