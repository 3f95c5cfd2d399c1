using st.net.NetBase;

/// <summary>
/// The main player's team: whether in one, and whether its leader.
/// </summary>
public class TeamMng
{
    public bool isInTeam;
    public bool isLeader;

    public TeamMng()
    {
        GameCenter.netClient.Register<pt_team_info_d307>(S2C_TeamInfo);
    }

    protected void S2C_TeamInfo(pt_team_info_d307 pt)
    {
        isInTeam = pt.in_team;
        isLeader = pt.is_leader;
    }
}
