/*
 * Shows client messages, whether the server sent them or client code asked for them. Every
 * overload ends in the five-argument AddClientMsg. It looks up the ClientMsgRef row, formats the
 * row's text and builds a MessageST. It then instantiates the MessageBox prefab for type 2 rows or
 * MessageTip for any other type, and hands the MessageST to that object's MessageBox component.
 */
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// Shows client messages from ClientMsgRefTable: a tip as a label that goes after a few seconds, a
/// question as a box whose OK / Cancel buttons call the given delegates.
/// </summary>
public class MessageMng
{
    public MessageMng()
    {
        GameCenter.netClient.Register<pt_client_msg_d103>(S2C_ClientMsg);
    }

    protected void S2C_ClientMsg(pt_client_msg_d103 pt)
    {
        AddClientMsg(pt.msg_id, pt.args.ToArray());
    }

    public void AddClientMsg(int id)
    {
        AddClientMsg(id, null, null, null);
    }

    public void AddClientMsg(int id, string[] args)
    {
        AddClientMsg(id, args, null, null);
    }

    public void AddClientMsg(int id, MessageST.MessDel ok)
    {
        AddClientMsg(id, null, ok, null);
    }

    public void AddClientMsg(int id, MessageST.MessDel ok, MessageST.MessDel cancel)
    {
        AddClientMsg(id, null, ok, cancel);
    }

    public void AddClientMsg(int id, string[] args, MessageST.MessDel ok, MessageST.MessDel cancel)
    {
        ClientMsgRef msgRef = ConfigMng.Instance.GetClientMsgRef(id);
        if (msgRef == null)
        {
            Debug.LogError("MessageMng: no client message " + id);
            return;
        }
        MessageST msg = new MessageST();
        msg.msgRef = msgRef;
        msg.args = args;
        // With args, each {n} in the row's text takes args[n]; without args, the text is shown
        // unformatted, so any braces stay as written.
        msg.words = args == null ? msgRef.text : string.Format(msgRef.text, args);
        msg.delYes = ok;
        msg.delNo = cancel;
        GameObject prefab = exResources.GetResource(ResourceType.GUI, msgRef.type == 2 ? "MessageBox" : "MessageTip") as GameObject;
        GameObject obj = Object.Instantiate(prefab) as GameObject;
        // Show sets the lifetime: a tip destroys itself after tipTime, and a question is destroyed
        // on its OK or Cancel click.
        obj.GetComponent<MessageBox>().Show(msg);
    }
}
