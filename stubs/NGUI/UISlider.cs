// Small replacement of the NGUI UI library (not NGUI's code): UISlider, a progress bar with a value from 0 to 1.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class UISlider : MonoBehaviour, IShowable
{
    public static UISlider current;

    [SerializeField] float mValue = 1f;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    public float value
    {
        get { return mValue; }
        set
        {
            float v = float.IsNaN(value) ? 0f : Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            UISlider prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }

    public virtual string Show() { return "slider " + mValue.ToString("0.00", CultureInfo.InvariantCulture); }
}
