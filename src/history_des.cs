namespace st.net.NetBase
{
    /// <summary>
    /// A recent encounter: name, time and what happened (HistoryState).
    /// </summary>
    public class history_des
    {
        public string name;
        public string time;
        public uint state;
    }
}
