// Small replacement of the NGUI UI library (not NGUI's code): UISlider, a progress bar with a value from 0 to 1.
using System.Globalization;
using UnityEngine;

public class UISlider : MonoBehaviour, IShowable
{
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = float.IsNaN(value) ? 0f : Mathf.Clamp01(value); }
    }

    public virtual string Show() { return "slider " + mValue.ToString("0.00", CultureInfo.InvariantCulture); }
}
