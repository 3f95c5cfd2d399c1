/*
 * Holds the main player's server record and copies it into two places. Profession, id, name, level
 * and HP go into the shared actor data. Level, VIP, rank and the currencies go into a tag-to-value
 * table. Update refills both from a full record, and SetBaseValue raises OnBaseUpdate only for
 * values that change.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The main player's data from the server: base info, currencies and ranks.
/// </summary>
public class MainPlayerInfo : PlayerBaseInfo
{
    protected pt_usr_info_d101 serverData = new pt_usr_info_d101();
    protected Dictionary<ActorBaseTag, int> baseValues = new Dictionary<ActorBaseTag, int>();

    /// <summary>
    /// A base value changed: the tag, its new value, and whether it went up.
    /// </summary>
    public event Action<ActorBaseTag, int, bool> OnBaseUpdate;

    public MainPlayerInfo()
    {
        data = new ActorData();
    }

    public int SceneID { get { return (int)serverData.scene_id; } }
    public int CurVipLevel { get { return GetBaseValue(ActorBaseTag.VipLevel); } }
    public int MilitaryLv { get { return GetBaseValue(ActorBaseTag.MilitaryLv); } }
    public int GoldCount { get { return GetBaseValue(ActorBaseTag.Coin); } }
    public int DiamondCount { get { return GetBaseValue(ActorBaseTag.Diamond); } }
    public int BindDiamondCount { get { return GetBaseValue(ActorBaseTag.BindDiamond); } }
    public int CurHonor { get { return GetBaseValue(ActorBaseTag.Hornor); } }
    public int CurEmblem { get { return GetBaseValue(ActorBaseTag.Emblem); } }

    /// <summary>
    /// A tag that was never set returns 0, because TryGetValue leaves the out value at its default.
    /// </summary>
    public int GetBaseValue(ActorBaseTag tag)
    {
        int value;
        baseValues.TryGetValue(tag, out value);
        return value;
    }

    public void Update(pt_usr_info_d101 pt)
    {
        serverData = pt;
        data.prof = (int)pt.prof;
        data.serverInstanceID = pt.uid;
        data.name = pt.name;
        data.level = (int)pt.lev;
        data.hp = pt.hp;
        data.maxHp = pt.max_hp;
        SetBaseValue(ActorBaseTag.Level, (int)pt.lev);
        SetBaseValue(ActorBaseTag.VipLevel, (int)pt.vip);
        SetBaseValue(ActorBaseTag.MilitaryLv, (int)pt.military_lev);
        SetBaseValue(ActorBaseTag.Coin, (int)pt.gold);
        SetBaseValue(ActorBaseTag.Diamond, (int)pt.diamond);
        SetBaseValue(ActorBaseTag.BindDiamond, (int)pt.bind_diamond);
        SetBaseValue(ActorBaseTag.Hornor, (int)pt.hornor);
        SetBaseValue(ActorBaseTag.Emblem, (int)pt.emblem);
        SetBaseValue(ActorBaseTag.GuildSeal, (int)pt.guild_seal);
    }

    /// <summary>
    /// Changes only the actor data; HP is not in the base-value table, so no OnBaseUpdate fires.
    /// </summary>
    public void UpdateHp(int hp, int maxHp)
    {
        data.hp = hp;
        data.maxHp = maxHp;
    }

    protected void SetBaseValue(ActorBaseTag tag, int value)
    {
        int old;
        // The first value for a tag is stored without an event. For example, with Coin unset, 100
        // raises nothing; a later 80 raises (Coin, 80, false); 80 again raises nothing.
        bool had = baseValues.TryGetValue(tag, out old);
        baseValues[tag] = value;
        if (had && old != value && OnBaseUpdate != null)
        {
            OnBaseUpdate(tag, value, value > old);
        }
    }
}
