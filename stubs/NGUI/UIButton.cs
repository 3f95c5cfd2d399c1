// Small replacement of the NGUI UI library (not NGUI's code): UIButton, which runs its onClick list when clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour, IShowable
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (!enabled) return;
        EventDelegate.Execute(onClick);
    }

    public virtual string Show() { return "button"; }
}
