// Small replacement of the NGUI UI library (not NGUI's code): UIButton, which runs its onClick list when clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour, IShowable
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public bool isEnabled = true;

    void OnClick()
    {
        if (!enabled || !isEnabled) return;
        UIButton prev = current;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = prev; }
    }

    public virtual string Show() { return isEnabled ? "button" : "button disabled"; }
}
