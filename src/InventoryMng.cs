using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The main player's bag and purchases. Currencies are items too (EquipmentRef rows 1, 2, 5, 13, 18 and 20), counted
/// from the main player's base values.
/// </summary>
public class InventoryMng
{
    /// <summary>
    /// Item id of each currency, and the base value that holds it.
    /// </summary>
    public static readonly Dictionary<int, ActorBaseTag> resourceItems = new Dictionary<int, ActorBaseTag>
    {
        { 1, ActorBaseTag.Coin },
        { 2, ActorBaseTag.Diamond },
        { 5, ActorBaseTag.BindDiamond },
        { 13, ActorBaseTag.Hornor },
        { 18, ActorBaseTag.Emblem },
        { 20, ActorBaseTag.GuildSeal },
    };

    protected int buyGoldTimes;
    protected int bagSize;
    protected List<EquipmentInfo> backpackList = new List<EquipmentInfo>();

    /// <summary>
    /// Count of diamond-for-gold purchases made.
    /// </summary>
    public int Times { get { return buyGoldTimes; } }

    /// <summary>
    /// The row of the next purchase; null when every configured purchase is made.
    /// </summary>
    public BuyGoldRef CurBuyGoldRef { get { return ConfigMng.Instance.GetBuyGoldRef(buyGoldTimes + 1); } }

    /// <summary>
    /// Cells used: one per stack.
    /// </summary>
    public int BagItemNum { get { return backpackList.Count; } }
    public int BagSumNum { get { return bagSize; } }
    public bool IsBagFull { get { return BagItemNum >= BagSumNum; } }
    public List<EquipmentInfo> BackpackList { get { return backpackList; } }

    public event Action DiamondBuyGoldSuccessEvent;
    public event Action OnBackpackUpdate;

    public InventoryMng()
    {
        GameCenter.netClient.Register<pt_usr_info_d101>(S2C_UsrInfo);
        GameCenter.netClient.Register<pt_buy_gold_d104>(S2C_BuyGold);
        GameCenter.netClient.Register<pt_bag_info_d105>(S2C_BagInfo);
        GameCenter.netClient.Register<pt_equip_info_d1001>(S2C_EquipInfo);
    }

    /// <summary>
    /// How many of that item the player has: a currency's amount, or the sum of the bag's stacks.
    /// </summary>
    public int GetNumberByID(int id)
    {
        ActorBaseTag tag;
        if (resourceItems.TryGetValue(id, out tag))
        {
            return GameCenter.mainPlayerMng.MainPlayerInfo.GetBaseValue(tag);
        }
        int num = 0;
        foreach (EquipmentInfo info in backpackList)
        {
            if (info.EID == id)
            {
                num += info.StackCurCount;
            }
        }
        return num;
    }

    public int GetNumberByType(int type)
    {
        return GetNumberByID(type);
    }

    public void C2S_DiamondBuyGold()
    {
        GameCenter.netClient.Send(new pt_req_buy_gold_c104());
    }

    protected void S2C_UsrInfo(pt_usr_info_d101 pt)
    {
        buyGoldTimes = (int)pt.buy_gold_times;
    }

    protected void S2C_BuyGold(pt_buy_gold_d104 pt)
    {
        buyGoldTimes = (int)pt.times;
        if (DiamondBuyGoldSuccessEvent != null)
        {
            DiamondBuyGoldSuccessEvent();
        }
    }

    protected void S2C_BagInfo(pt_bag_info_d105 pt)
    {
        bagSize = (int)pt.bag_size;
        backpackList.Clear();
        foreach (item_des item in pt.items)
        {
            backpackList.Add(new EquipmentInfo((int)item.id, (int)item.num, EquipmentBelongTo.BACKPACK));
        }
        if (OnBackpackUpdate != null)
        {
            OnBackpackUpdate();
        }
    }

    protected Dictionary<EquipSlot, EquipmentInfo> equipDictionary = new Dictionary<EquipSlot, EquipmentInfo>();

    /// <summary>
    /// What the main player wears, by slot.
    /// </summary>
    public Dictionary<EquipSlot, EquipmentInfo> EquipDictionary { get { return equipDictionary; } }

    public event Action OnEquipUpdate;

    protected void S2C_EquipInfo(pt_equip_info_d1001 pt)
    {
        equipDictionary.Clear();
        foreach (uint id in pt.equips)
        {
            EquipmentInfo info = new EquipmentInfo((int)id, EquipmentBelongTo.EQUIP);
            equipDictionary[info.Slot] = info;
        }
        if (OnEquipUpdate != null)
        {
            OnEquipUpdate();
        }
    }

    /// <summary>
    /// Asks for more bag cells when the bag has too few free for a random chest draw.
    /// </summary>
    public void C2S_ExpandBagForRandomChest()
    {
        GameCenter.netClient.Send(new pt_req_expand_bag_c906());
    }
}
