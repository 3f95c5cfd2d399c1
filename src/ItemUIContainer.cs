using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of MaxGridCount item cells (GUI/Item/ItemUI), filled in order; the cells past the items are
/// hidden.
/// </summary>
public class ItemUIContainer : MonoBehaviour
{
    public float cellWidth = 100f;

    protected List<ItemUI> cells = new List<ItemUI>();

    public int MaxGridCount { get; set; }

    public void RefreshItems(List<EquipmentInfo> items)
    {
        while (cells.Count < MaxGridCount)
        {
            ItemUI cell = ItemUI.CreatNew(transform, new Vector3(cells.Count * cellWidth, 0, 0), Vector3.one, true);
            cell.name = "item" + cells.Count;
            cells.Add(cell);
        }
        for (int i = 0; i < cells.Count; i++)
        {
            bool show = i < MaxGridCount && i < items.Count;
            cells[i].gameObject.SetActive(show);
            if (show)
            {
                cells[i].FillInfo(items[i]);
            }
        }
    }
}
