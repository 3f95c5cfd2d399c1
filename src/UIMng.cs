using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens and closes the windows. The window of a GUIType is the prefab Resources/GUI/&lt;GUIType&gt;,
/// loaded on first use and kept until released.
/// </summary>
public class UIMng
{
    protected Dictionary<GUIType, GUIBase> guiDic = new Dictionary<GUIType, GUIBase>();
    protected GameObject uiRoot;

    public void SwitchToUI(GUIType type, GUIType backType = GUIType.NONE)
    {
        SwitchToUI(type, SubGUIType.NONE, backType);
    }

    /// <summary>
    /// Opens the window (GUIType.NONE releases every mutually exclusive one); a mutually exclusive
    /// window releases the others, so that they open fresh; with a SubGUIType the window switches
    /// to that sub window.
    /// </summary>
    public void SwitchToUI(GUIType type, SubGUIType subType, GUIType backType)
    {
        GUIBase wnd = null;
        if (type != GUIType.NONE)
        {
            wnd = GetGUI(type);
            if (wnd == null)
            {
                wnd = LoadGUI(type);
                if (wnd == null)
                {
                    return;
                }
            }
        }
        if (wnd == null || wnd.MutualExclusion)
        {
            foreach (KeyValuePair<GUIType, GUIBase> other in new List<KeyValuePair<GUIType, GUIBase>>(guiDic))
            {
                if (other.Value != wnd && other.Value.MutualExclusion && other.Value.IsOpen)
                {
                    ReleaseGUI(other.Key);
                }
            }
        }
        if (wnd == null)
        {
            return;
        }
        if (!wnd.IsOpen)
        {
            wnd.OpenUI();
        }
        if (subType != SubGUIType.NONE)
        {
            wnd.SwitchToSubWnd(subType);
        }
    }

    public void ReleaseGUI(GUIType type)
    {
        GUIBase wnd;
        if (guiDic.TryGetValue(type, out wnd))
        {
            guiDic.Remove(type);
            if (wnd != null)
            {
                if (wnd.IsOpen)
                {
                    wnd.CloseUI();
                }
                Object.Destroy(wnd.gameObject);
            }
        }
    }

    public GUIBase GetGUI(GUIType type)
    {
        GUIBase wnd;
        guiDic.TryGetValue(type, out wnd);
        return wnd;
    }

    protected GUIBase LoadGUI(GUIType type)
    {
        GameObject prefab = exResources.GetResource(ResourceType.GUI, type.ToString()) as GameObject;
        if (prefab == null)
        {
            Debug.LogWarning("UIMng: no window for " + type);
            return null;
        }
        if (uiRoot == null)
        {
            uiRoot = new GameObject("UIRoot");
            Object.DontDestroyOnLoad(uiRoot);
        }
        GameObject obj = Object.Instantiate(prefab) as GameObject;
        obj.name = type.ToString();
        obj.transform.SetParent(uiRoot.transform, false);
        GUIBase wnd = obj.GetComponent<GUIBase>();
        obj.transform.localPosition = new Vector3(0, 0, -100 * (int)wnd.Layer);
        guiDic[type] = wnd;
        return wnd;
    }

    protected Dictionary<int, UIInstanceCtrl> uiInstances = new Dictionary<int, UIInstanceCtrl>();

    /// <summary>
    /// Reports a UI object by its instance id (the last one of an id stays).
    /// </summary>
    public void AddUIInstance(UIInstanceCtrl ctrl)
    {
        uiInstances[ctrl.instanceID] = ctrl;
    }

    public UIInstanceCtrl GetUIInstance(int instanceID)
    {
        UIInstanceCtrl ctrl;
        uiInstances.TryGetValue(instanceID, out ctrl);
        return ctrl;
    }
}
