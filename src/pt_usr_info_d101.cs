using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The main player's data, sent on connect and after each change of it.
    /// </summary>
    public class pt_usr_info_d101
    {
        public ulong uid;
        public string name;
        public uint prof;
        public uint lev;
        public uint vip;
        public uint military_lev;
        public uint gold;
        public uint diamond;
        public uint bind_diamond;
        public uint hornor;
        public uint emblem;
        public uint guild_seal;
        public uint scene_id;
        public uint scene_type;
        public int hp;
        public int max_hp;
        public uint buy_gold_times;
        /// <summary>
        /// The value each function (by FunctionType) has reached.
        /// </summary>
        public List<int> fun_open = new List<int>();
    }
}
