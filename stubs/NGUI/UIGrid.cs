// Small replacement of the NGUI UI library (not NGUI's code): layout containers UIGrid (fixed cells) and UITable (rows of a fixed height).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    /// <summary>
    /// Cell width is fixed at 200 here; NGUI's UIGrid has a settable cellWidth field.
    /// </summary>
    const float CellWidth = 200f;

    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellHeight = 200f;
    public int maxPerLine;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (c.gameObject.activeSelf) list.Add(c);
        }
        for (int i = 0; i < list.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int pos = maxPerLine > 0 ? i % maxPerLine : i;
            float z = list[i].localPosition.z;
            list[i].localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(pos * CellWidth, -line * cellHeight, z)
                : new Vector3(line * CellWidth, -pos * cellHeight, z);
        }
    }
}

public class UITable : MonoBehaviour
{
    const float CellSize = 100f;

    void Start() { Reposition(); }

    /// <summary>
    /// Rows are a fixed 100 units here; NGUI's UITable sizes them from the children's bounds.
    /// </summary>
    public void Reposition()
    {
        Transform t = transform;
        int row = 0;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!c.gameObject.activeSelf) continue;
            c.localPosition = new Vector3(0f, -row * CellSize, c.localPosition.z);
            row++;
        }
    }
}
