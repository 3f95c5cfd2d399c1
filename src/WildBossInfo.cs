using st.net.NetBase;

/// <summary>
/// A field boss as the server reports it: its state (1 alive, 0 killed), or, in a settlement, one
/// item of its loot.
/// </summary>
public class WildBossInfo
{
    protected int bossStat;
    protected int bossItemID;
    protected int bossItemNum;

    public WildBossInfo(boss_state_des data)
    {
        bossStat = (int)data.state;
    }

    public WildBossInfo(item_des item)
    {
        bossItemID = (int)item.id;
        bossItemNum = (int)item.num;
    }

    public int BossStat { get { return bossStat; } }
    public int BossItemID { get { return bossItemID; } }
    public int BossItemNum { get { return bossItemNum; } }
}
