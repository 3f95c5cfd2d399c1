// Small replacement of the NGUI UI library (not NGUI's code): UIToggle, a checkbox or (with a group) a radio button.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour, IShowable
{
    static readonly List<UIToggle> all = new List<UIToggle>();

    public int group;
    public bool startsActive;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;
    bool mStarted;

    // Before Start the value is only remembered (it becomes the starting state).
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (mIsActive != value) Change(value);
        }
    }

    void Awake() { Register(); }
    void OnEnable() { Register(); }
    void OnDestroy() { all.Remove(this); }

    void Register() { if (!all.Contains(this)) all.Add(this); }

    void Start()
    {
        if (mStarted) return;
        mStarted = true;
        if (startsActive != mIsActive) Change(startsActive);
    }

    void Change(bool state)
    {
        if (!mStarted) { mStarted = true; }
        mIsActive = state;
        if (state && group != 0)
        {
            foreach (UIToggle t in all.ToArray())
            {
                if (t == this || (object)t == null || t == null || t.group != group) continue;
                if (!t.gameObject.activeInHierarchy) continue;
                if (t.value) t.ForceOff();
            }
        }
        RunOnChange();
    }

    void ForceOff()
    {
        if (!mStarted) { mStarted = true; startsActive = false; }
        mIsActive = false;
        RunOnChange();
    }

    /// <summary>
    /// NGUI sets UIToggle.current while these callbacks run; this stub has no current.
    /// </summary>
    void RunOnChange() { EventDelegate.Execute(onChange); }

    void OnClick()
    {
        if (!enabled) return;
        if (!mStarted) Start();
        if (group != 0) value = true;
        else value = !value;
    }

    public virtual string Show() { return value ? "toggle on" : "toggle off"; }
}
