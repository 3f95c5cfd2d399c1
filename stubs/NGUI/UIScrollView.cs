// Small replacement of the NGUI UI library (not NGUI's code): UIScrollView, which has no scroll state to keep (nothing to render).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public bool shouldMoveVertically = true;

    public void ResetPosition() { }

    public void SetDragAmount(float x, float y, bool updateScrollbars) { }
}
