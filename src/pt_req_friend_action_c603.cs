namespace st.net.NetBase
{
    /// <summary>
    /// Asks for a friend action of MyFriendActionType (AskForHistoryAdd: every encounter the rows
    /// offer to add, not an enemy, becomes a friend).
    /// </summary>
    public class pt_req_friend_action_c603
    {
        public uint action_type;
    }
}
