namespace st.net.NetBase
{
    /// <summary>
    /// A monster of the hero killer: id, state (0 not beaten, 1 beaten) and head icon.
    /// </summary>
    public class hero_killer_monster_des
    {
        public uint id;
        public uint state;
        public string head_icon;
    }
}
