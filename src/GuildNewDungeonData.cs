using st.net.NetBase;

/// <summary>
/// A player of the guild dungeon call: an applicant (state false) or a member of the team (true).
/// </summary>
public class GuildNewDungeonData
{
    public ulong uid;
    public string name;
    public int lev;
    public int gs;
    public int playerProf;
    public bool state;
    /// <summary>
    /// The guild post (AuthorityRef id).
    /// </summary>
    public int post;

    public GuildNewDungeonData(guild_call_member _member)
    {
        uid = _member.uid;
        name = _member.name;
        lev = (int)_member.lev;
        gs = (int)_member.gs;
        playerProf = (int)_member.prof;
        state = _member.state;
        post = (int)_member.post;
    }
}
