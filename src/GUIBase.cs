using UnityEngine;

/// <summary>
/// Base of every window that UIMng opens. A mutually exclusive window closes the other mutually
/// exclusive windows when it opens.
/// </summary>
public class GUIBase : MonoBehaviour
{
    protected bool mutualExclusion = true;
    protected GUIZLayer layer = GUIZLayer.NORMALWINDOW;

    public bool MutualExclusion { get { return mutualExclusion; } }
    public GUIZLayer Layer { get { return layer; } }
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

    /// <summary>
    /// Opens the sub window of that type among this window's children and closes the others.
    /// </summary>
    public void SwitchToSubWnd(SubGUIType type)
    {
        foreach (SubWnd sub in GetComponentsInChildren<SubWnd>(true))
        {
            if (sub.type == type)
            {
                sub.OpenUI();
            }
            else if (sub.IsOpen)
            {
                sub.CloseUI();
            }
        }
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
