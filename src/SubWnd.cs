using UnityEngine;

/// <summary>
/// A page inside a window, switched by GUIBase.SwitchToSubWnd.
/// </summary>
public class SubWnd : MonoBehaviour
{
    public SubGUIType type;

    public bool IsOpen { get; protected set; }

    /// <summary>
    /// Opening an open one runs OnOpen again without binding its events twice.
    /// </summary>
    public void OpenUI()
    {
        gameObject.SetActive(true);
        if (!IsOpen)
        {
            IsOpen = true;
            HandEvent(true);
        }
        OnOpen();
    }

    public void CloseUI()
    {
        IsOpen = false;
        HandEvent(false);
        OnClose();
        gameObject.SetActive(false);
    }

    protected virtual void OnOpen()
    {
    }

    protected virtual void OnClose()
    {
    }

    protected virtual void HandEvent(bool _bind)
    {
    }
}
