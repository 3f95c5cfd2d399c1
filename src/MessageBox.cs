using UnityEngine;

/// <summary>
/// The view of one client message: a tip hides itself after a few seconds, a question waits for
/// its OK or Cancel button.
/// </summary>
public class MessageBox : MonoBehaviour
{
    public UILabel msgLabel;
    public GameObject okBtn;
    public GameObject cancelBtn;
    public float tipTime = 3f;

    protected MessageST msg;

    public void Show(MessageST _msg)
    {
        msg = _msg;
        msgLabel.text = msg.words;
        if (msg.msgRef.type == 2)
        {
            UIEventListener.Get(okBtn).onClick = OnClickOk;
            UIEventListener.Get(cancelBtn).onClick = OnClickCancel;
        }
        else
        {
            Destroy(gameObject, tipTime);
        }
    }

    protected void OnClickOk(GameObject go)
    {
        Destroy(gameObject);
        if (msg.delYes != null)
        {
            msg.delYes(msg.args);
        }
    }

    protected void OnClickCancel(GameObject go)
    {
        Destroy(gameObject);
        if (msg.delNo != null)
        {
            msg.delNo(msg.args);
        }
    }
}
