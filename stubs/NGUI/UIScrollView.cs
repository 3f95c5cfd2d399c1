// Small replacement of the NGUI UI library (not NGUI's code): UIScrollView, which only remembers its scroll state (nothing to render).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public bool shouldMoveVertically = true;
    public bool shouldMoveHorizontally;
    public Vector3 currentMomentum = Vector3.zero;

    // Last drag amounts set (0..1 on each axis).
    public Vector2 dragAmount { get; private set; }

    public void ResetPosition()
    {
        dragAmount = Vector2.zero;
        currentMomentum = Vector3.zero;
    }

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        dragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
    }

    public void UpdatePosition() { }
}
