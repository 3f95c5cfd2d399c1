using System;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// One row of a mall list: the item, its discounted price and currency; a click selects it in the
/// window. Made from the prefab GUI/Item/NormalMallItem.
/// </summary>
public class NormalMallItem : MonoBehaviour
{
    public UISprite itemSpr;
    public UILabel itemNameLab;
    public UILabel priceLab;
    public UISprite costIcon;

    protected store_cell_info cellInfo;
    protected int index;
    protected Action<store_cell_info, int> onSelect;

    public static NormalMallItem CreateNew(store_cell_info info, Transform parent)
    {
        GameObject obj = Instantiate(exResources.GetResource(ResourceType.GUI, "Item/NormalMallItem")) as GameObject;
        obj.transform.SetParent(parent, false);
        return obj.GetComponent<NormalMallItem>();
    }

    /// <summary>
    /// Shows the cell; the row is named mallItem plus its index.
    /// </summary>
    public void SetData(store_cell_info info, int discountLimit, int _index, Action<store_cell_info, int> _onSelect)
    {
        cellInfo = info;
        index = _index;
        onSelect = _onSelect;
        name = "mallItem" + _index;
        StoreCellRef cellRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
        EquipmentInfo item = new EquipmentInfo(cellRef.itemId, EquipmentBelongTo.PREVIEW);
        itemSpr.spriteName = item.IconName;
        itemNameLab.text = item.ItemStrColor + item.ItemName;
        priceLab.text = (cellRef.costNum * cellRef.discountRate * discountLimit / 10000).ToString();
        costIcon.spriteName = new EquipmentInfo(cellRef.costType, EquipmentBelongTo.PREVIEW).IconName;
    }

    void OnClick()
    {
        if (onSelect != null)
        {
            onSelect(cellInfo, index);
        }
    }
}
