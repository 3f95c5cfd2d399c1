using System;
using st.net.NetBase;

/// <summary>
/// The main player's data from the server.
/// </summary>
public class MainPlayerInfo : PlayerBaseInfo
{
    protected pt_usr_info_d101 serverData;

    public MainPlayerInfo()
    {
        data = new ActorData();
    }

    public int SceneID { get { return (int)serverData.scene_id; } }

    public void Update(pt_usr_info_d101 pt)
    {
        serverData = pt;
        data.prof = (int)pt.prof;
        data.serverInstanceID = pt.uid;
        data.name = pt.name;
        data.level = (int)pt.lev;
        data.hp = pt.hp;
        data.maxHp = pt.max_hp;
    }

    public void UpdateHp(int hp, int maxHp)
    {
        data.hp = hp;
        data.maxHp = maxHp;
    }
}
