/*
 * Repeats a callback while a button is held. OnLongPressBtn fires OnPressEvent once and arms a
 * countdown, Update fires it again each time interval seconds pass, and StopPress halts it.
 */
using System;
using UnityEngine;

/// <summary>
/// Holding a button: OnPressEvent runs at once, then every interval seconds until StopPress.
/// </summary>
public class ButtonLongPress : MonoBehaviour
{
    public float interval = 0.2f;
    public Action OnPressEvent;

    protected bool pressing;
    protected float waitTime;

    public void OnLongPressBtn()
    {
        pressing = true;
        waitTime = interval;
        if (OnPressEvent != null)
        {
            OnPressEvent();
        }
    }

    public void StopPress()
    {
        pressing = false;
    }

    void Update()
    {
        if (!pressing)
        {
            return;
        }
        waitTime -= Time.deltaTime;
        if (waitTime <= 0)
        {
            // Adds to the countdown rather than resetting it, so a long frame's overshoot carries
            // over: with interval 0.2 and waitTime at -0.05, the next fire comes in 0.15 seconds.
            waitTime += interval;
            if (OnPressEvent != null)
            {
                OnPressEvent();
            }
        }
    }
}
