namespace st.net.NetBase
{
    /// <summary>
    /// One move-sand NPC's hauling: times allowed and used today, and the task it gives.
    /// </summary>
    public class move_sand_des
    {
        public int npc_id;
        public int times;
        public int has_times;
        public int task_id;
        public int task_step;
    }
}
