namespace st.net.NetBase
{
    /// <summary>
    /// The main player's HP, pushed when it changes.
    /// </summary>
    public class pt_usr_hp_d102
    {
        public int hp;
        public int max_hp;
    }
}
