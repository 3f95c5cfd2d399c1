/*
 * Pairs one NPC's config row with its latest server state. Update swaps in new server data, while
 * the config side stays as it was built.
 */
using st.net.NetBase;

/// <summary>
/// A move-sand NPC's hauling: its rewards from the config, its times and task from the server.
/// </summary>
public class MoveSandInfo
{
    protected MoveSandRef refData;
    /// <summary>
    /// Starts as an empty record, so the time and task getters return defaults before the first
    /// Update.
    /// </summary>
    protected move_sand_des serverData = new move_sand_des();

    public MoveSandInfo(MoveSandRef _refData)
    {
        refData = _refData;
    }

    public int NpcID { get { return refData.id; } }
    public int Times { get { return serverData.times; } }
    public int HasTimes { get { return serverData.has_times; } }
    public int TaskId { get { return serverData.task_id; } }
    public int TaskStep { get { return serverData.task_step; } }
    public int OneCount { get { return refData.itemList.Count; } }
    public int QualityOne { get { return refData.qualityOne; } }
    public int QualityTwo { get { return refData.qualityTwo; } }
    public int QualityThree { get { return refData.qualityThree; } }
    public int QualityFour { get { return refData.qualityFour; } }

    /// <summary>
    /// Looks up the item at this index in the config's itemList and returns its icon name; the
    /// index must be below OneCount.
    /// </summary>
    public string OneIcon(int index)
    {
        return ConfigMng.Instance.GetEquipmentRef(refData.itemList[index]).item_res;
    }

    /// <summary>
    /// Reads numList at the same index used for itemList, so the two lists pair up by position.
    /// </summary>
    public int OneDes(int index)
    {
        return refData.numList[index];
    }

    public void Update(move_sand_des data)
    {
        serverData = data;
    }
}
