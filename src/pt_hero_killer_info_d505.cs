using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The hero killer: the current monster's id, challenges and reloads left, and its monsters.
    /// </summary>
    public class pt_hero_killer_info_d505
    {
        public uint process;
        public uint challenge_times;
        public uint reload_times;
        public List<hero_killer_monster_des> monsters = new List<hero_killer_monster_des>();
    }
}
