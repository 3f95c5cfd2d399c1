/// <summary>
/// A team member's uid, name, level and profession.
/// </summary>
public class TeamMemberBaseInfo
{
    public ulong uid;
    public string name;
    public int lev;
    public uint prof;
}
