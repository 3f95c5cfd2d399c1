using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The settlement of a beaten field boss (or guild boss): the player's rank (0: no rank), damage and loot.
    /// </summary>
    public class pt_boss_settlement_d405
    {
        public uint boss_id;
        public uint rank;
        public uint damage;
        public bool is_guild;
        public List<item_des> items = new List<item_des>();
    }
}
