// Small replacement of the NGUI UI library (not NGUI's code): UIEventListener, which forwards an object's UI messages to delegates.
using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    [NonSerialized] public object parameter;
    [NonSerialized] public VoidDelegate onClick;
    [NonSerialized] public VoidDelegate onDoubleClick;
    [NonSerialized] public BoolDelegate onHover;
    [NonSerialized] public BoolDelegate onPress;
    [NonSerialized] public BoolDelegate onSelect;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }

    public static UIEventListener Get(GameObject go)
    {
        if (go == null) return null;
        UIEventListener l = go.GetComponent<UIEventListener>();
        if (l == null) l = go.AddComponent<UIEventListener>();
        return l;
    }
}
