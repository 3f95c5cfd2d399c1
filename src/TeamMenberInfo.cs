/// <summary>
/// A member of the main player's team.
/// </summary>
public class TeamMenberInfo
{
    public TeamMemberBaseInfo baseInfo = new TeamMemberBaseInfo();
}
