/// <summary>
/// One client message: its row, the text made from the arguments, and the OK / Cancel delegates of
/// a question.
/// </summary>
public class MessageST
{
    public delegate void MessDel(object[] args);

    public ClientMsgRef msgRef;
    public string words;
    public object[] args;
    public MessDel delYes;
    public MessDel delNo;
}
