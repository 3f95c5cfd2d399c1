namespace st.net.NetBase
{
    /// <summary>
    /// One of the main player's pets: state 0 locked, 1 active, 2 in use; time_len the seconds left of
    /// a limited-time pet (0: not limited); four stats (ActorPropertyTag values) with their values,
    /// and the power.
    /// </summary>
    public class pet_info
    {
        public uint config_id;
        public uint state;
        public uint time_len;
        public uint prop1;
        public uint value1;
        public uint prop2;
        public uint value2;
        public uint prop3;
        public uint value3;
        public uint prop4;
        public uint value4;
        public uint fighting;
    }
}
