namespace st.net.NetBase
{
    /// <summary>
    /// A player of a dungeon match: name, level and profession.
    /// </summary>
    public class dungeon_match_player
    {
        public string name;
        public int lev;
        public int prof;
    }
}
