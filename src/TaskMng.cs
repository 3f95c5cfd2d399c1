/*
 * Sends task-acceptance requests that name the task and its step; it handles no replies.
 */
using st.net.NetBase;

/// <summary>
/// The main player's tasks.
/// </summary>
public class TaskMng
{
    public void C2S_ReqAcceptTask(int taskId, int taskStep)
    {
        pt_req_accept_task_c902 msg = new pt_req_accept_task_c902();
        msg.task_id = taskId;
        msg.task_step = taskStep;
        GameCenter.netClient.Send(msg);
    }
}
