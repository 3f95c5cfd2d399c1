using System.Collections.Generic;

/// <summary>
/// A player, the main one or another.
/// </summary>
public class PlayerBaseInfo : ActorInfo
{
    protected Dictionary<EquipSlot, EquipmentInfo> equipmentDictionary = new Dictionary<EquipSlot, EquipmentInfo>();

    public PlayerBaseInfo()
    {
    }

    /// <summary>
    /// Another player, from the server's data of him and of what he wears.
    /// </summary>
    public PlayerBaseInfo(ActorData _data, List<EquipmentInfo> _equips)
    {
        data = _data;
        foreach (EquipmentInfo info in _equips)
        {
            equipmentDictionary[info.Slot] = info;
        }
    }

    /// <summary>
    /// What the player wears, by slot.
    /// </summary>
    public Dictionary<EquipSlot, EquipmentInfo> EquipmentDictionary { get { return equipmentDictionary; } }
}
