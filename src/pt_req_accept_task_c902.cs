namespace st.net.NetBase
{
    /// <summary>
    /// Accepts a task at that step.
    /// </summary>
    public class pt_req_accept_task_c902
    {
        public int task_id;
        public int task_step;
    }
}
