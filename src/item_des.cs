namespace st.net.NetBase
{
    /// <summary>
    /// A stack of items: item id (EquipmentRef) and count.
    /// </summary>
    public class item_des
    {
        public uint id;
        public uint num;
    }
}
