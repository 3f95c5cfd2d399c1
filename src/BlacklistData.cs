using st.net.NetBase;

/// <summary>
/// A player on the main player's blacklist, as the server sends it.
/// </summary>
public class BlacklistData
{
    public string blackListName;
    public int blackListLev;
    public int blackListProp;

    public BlacklistData(blacklist_des des)
    {
        blackListName = des.name;
        blackListLev = (int)des.lev;
        blackListProp = (int)des.prof;
    }
}
