namespace st.net.NetBase
{
    /// <summary>
    /// One cell of a mall: its place in the mall, its StoreCellRef row and how many the player bought.
    /// </summary>
    public class store_cell_info
    {
        public uint cell_id;
        public uint config_id;
        public uint buy_num;
    }
}
