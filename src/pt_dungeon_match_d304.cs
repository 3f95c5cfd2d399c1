using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// A match was found for a dungeon group, with the players matched.
    /// </summary>
    public class pt_dungeon_match_d304
    {
        public int group_id;
        public List<dungeon_match_player> players = new List<dungeon_match_player>();
    }
}
