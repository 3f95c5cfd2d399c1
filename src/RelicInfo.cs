/*
 * Joins a relic's config row, found by the server's id, with the server's record of that relic.
 * Update swaps in a new record and reports only changes to whether the relic is owned.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// One of the player's relics: its config row and the server's state of it.
/// </summary>
public class RelicInfo
{
    protected RelicRef refData;
    protected relic_info serverData;

    /// <summary>
    /// Owned or not changed: whether it is owned now.
    /// </summary>
    public event Action<bool> OnCanGetStateUpdate;

    public RelicInfo(relic_info info)
    {
        // The row is looked up once here. The server id must exist in the config, because the
        // getters read refData directly.
        refData = ConfigMng.Instance.GetRelicRef((int)info.id);
        serverData = info;
    }

    public int ID { get { return refData.id; } }
    public string Name { get { return refData.name; } }
    public string RelicIconName { get { return refData.relicIcon; } }
    public string RelicPic { get { return refData.relicPic; } }
    public int NeedNum { get { return refData.needNum; } }
    public int MaxLev { get { return refData.maxLev; } }
    public int UpNeedNum { get { return refData.upNeedNum; } }
    public List<RelicProp> PropList { get { return refData.propList; } }
    public List<RelicProp> actProp { get { return refData.actProp; } }
    public bool ServerHasGot { get { return serverData.has_got; } }
    public int ServerLv { get { return (int)serverData.lev; } }
    public int ServerDebrisNum { get { return (int)serverData.debris; } }

    public void Update(relic_info info)
    {
        // Compared before the swap. Level or debris changes replace the data without an event;
        // only a change in has_got, in either direction, fires OnCanGetStateUpdate.
        bool changed = info.has_got != serverData.has_got;
        serverData = info;
        if (changed && OnCanGetStateUpdate != null)
        {
            OnCanGetStateUpdate(info.has_got);
        }
    }
}
