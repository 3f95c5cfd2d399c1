/*
 * Runs a countdown shown as hours, minutes and seconds. StartTimer sets the time and shows it, and
 * Update subtracts the frame time. On reaching zero it clamps to zero, stops, shows the final time
 * and invokes onTimeOut once with this GameObject.
 */
using UnityEngine;

/// <summary>
/// Counts down from the seconds given, shown as hh:mm:ss, and calls onTimeOut at zero.
/// </summary>
public class UITimer : MonoBehaviour
{
    public UILabel label;
    public UIEventListener.VoidDelegate onTimeOut;

    protected float remainTime;
    protected bool running;

    public void StartTimer(int seconds)
    {
        remainTime = seconds;
        running = true;
        ShowTime();
    }

    void Update()
    {
        if (!running)
        {
            return;
        }
        remainTime -= Time.deltaTime;
        if (remainTime <= 0)
        {
            remainTime = 0;
            running = false;
            ShowTime();
            if (onTimeOut != null)
            {
                onTimeOut(gameObject);
            }
            return;
        }
        ShowTime();
    }

    protected void ShowTime()
    {
        // Rounding up keeps the display from showing zero before time is out: 3661.4 s left
        // becomes 3662 and shows 01:01:02.
        int seconds = Mathf.CeilToInt(remainTime);
        label.text = string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }
}
