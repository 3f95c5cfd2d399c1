using UnityEngine;

/// <summary>
/// One item cell: icon, name and count, made from the prefab GUI/Item/ItemUI.
/// </summary>
public class ItemUI : MonoBehaviour
{
    public UISprite itemIcon;
    public UILabel itemName;
    public UILabel itemCount;

    protected EquipmentInfo equipInfo;
    public EquipmentInfo EQInfo { get { return equipInfo; } }

    /// <summary>
    /// A cell in the grid, named by its index; a click calls onClick with the cell.
    /// </summary>
    public static ItemUI CreatNew(UIExGrid grid, int index, UIEventListener.VoidDelegate onClick = null)
    {
        ItemUI item = CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
        item.name = "item" + index;
        if (onClick != null)
        {
            UIEventListener.Get(item.gameObject).onClick = onClick;
        }
        grid.repositionNow = true;
        return item;
    }

    public static ItemUI CreatNew(Transform parent, Vector3 localPos, Vector3 localScale, bool showTip)
    {
        GameObject obj = Instantiate(exResources.GetResource(ResourceType.GUI, "Item/ItemUI")) as GameObject;
        obj.name = "ItemUI";
        obj.transform.SetParent(parent, false);
        obj.transform.localPosition = localPos;
        obj.transform.localScale = localScale;
        return obj.GetComponent<ItemUI>();
    }

    public void FillInfo(EquipmentInfo info)
    {
        FillInfoUI(info, true);
    }

    /// <summary>
    /// The count shows only with showNum and more than one in the stack.
    /// </summary>
    public void FillInfoUI(EquipmentInfo info, bool showNum)
    {
        equipInfo = info;
        itemIcon.spriteName = info.IconName;
        itemName.text = info.ItemStrColor + info.ItemName;
        itemCount.text = showNum && info.StackCurCount > 1 ? info.StackCurCount.ToString() : string.Empty;
    }
}
