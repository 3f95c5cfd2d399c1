using System.Collections.Generic;

/// <summary>
/// An actor as the game sees it, answering from its server data.
/// </summary>
public class ActorInfo
{
    protected ActorData data;

    public int Prof { get { return data.prof; } }
    public ulong ServerInstanceID { get { return data.serverInstanceID; } }
    public string Name { get { return data.name; } }
    public int Level { get { return data.level; } }
    public int CurHp { get { return data.hp; } }
    public int MaxHp { get { return data.maxHp; } }

    /// <summary>
    /// The model pieces an actor shows by default, by slot.
    /// </summary>
    protected Dictionary<EquipSlot, EquipmentInfo> DefaultDictionary = new Dictionary<EquipSlot, EquipmentInfo>();
    /// <summary>
    /// The model pieces shown: the actor's equipment, the default piece in every other slot.
    /// </summary>
    protected Dictionary<EquipSlot, EquipmentInfo> showDictionary = new Dictionary<EquipSlot, EquipmentInfo>();

    /// <summary>
    /// The move speed the model's run animation is made for.
    /// </summary>
    public virtual float AnimationMoveSpeedBase { get { return 1f; } }

    /// <summary>
    /// Takes what the actor's kind needs from its server data.
    /// </summary>
    protected virtual void ProcessServerData(ActorData _data)
    {
    }

    protected void UpadateEquipments(List<EquipmentInfo> equips)
    {
        showDictionary.Clear();
        foreach (KeyValuePair<EquipSlot, EquipmentInfo> item in DefaultDictionary)
        {
            showDictionary[item.Key] = item.Value;
        }
        foreach (EquipmentInfo item in equips)
        {
            showDictionary[item.Slot] = item;
        }
    }
}
