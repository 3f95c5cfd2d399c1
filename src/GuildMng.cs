using System;
using st.net.NetBase;

/// <summary>
/// The main player's guild: the guild dungeon call (who called, who applied, who joined) from the
/// server, and the requests about it.
/// </summary>
public class GuildMng
{
    protected GuildInfo myGuildInfo = new GuildInfo();
    public GuildInfo MyGuildInfo { get { return myGuildInfo; } }

    protected ulong callPlayerID;
    /// <summary>
    /// The player who made the guild dungeon call.
    /// </summary>
    public ulong CallPlayerID { get { return callPlayerID; } }

    public event Action OnGetDungeonPlayerEvent;

    public GuildMng()
    {
        GameCenter.netClient.Register<pt_guild_call_d504>(S2C_GuildCall);
    }

    /// <summary>
    /// Answers an application to the call: 1 agree, 0 refuse.
    /// </summary>
    public void C2S_RequestAgreeGuildCall(ulong uid, int agree)
    {
        pt_req_agree_guild_call_c501 msg = new pt_req_agree_guild_call_c501();
        msg.uid = uid;
        msg.agree = (uint)agree;
        GameCenter.netClient.Send(msg);
    }

    /// <summary>
    /// Sends a player of the call away.
    /// </summary>
    public void C2S_RequestRefuseGuildCall(ulong uid)
    {
        pt_req_refuse_guild_call_c502 msg = new pt_req_refuse_guild_call_c502();
        msg.uid = uid;
        GameCenter.netClient.Send(msg);
    }

    public void C2S_RequestQuitGuildCall()
    {
        GameCenter.netClient.Send(new pt_req_quit_guild_call_c503());
    }

    protected void S2C_GuildCall(pt_guild_call_d504 pt)
    {
        callPlayerID = pt.call_uid;
        myGuildInfo.DungeonPlayerDic.Clear();
        foreach (guild_call_member member in pt.players)
        {
            myGuildInfo.DungeonPlayerDic[member.uid] = new GuildNewDungeonData(member);
        }
        if (OnGetDungeonPlayerEvent != null)
        {
            OnGetDungeonPlayerEvent();
        }
    }
}
