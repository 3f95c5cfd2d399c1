/*
 * Counts a label's trailing number toward a target. Begin reuses or adds the component, keeps the
 * text before the trailing digits as the prefix, and shows the start value. Update then
 * interpolates each frame and disables the component once the target is reached.
 */
using UnityEngine;

/// <summary>
/// Counts the number at the end of a label's text from startValue up to value over the duration.
/// </summary>
public class TweenerUILabel : MonoBehaviour
{
    protected UILabel label;
    protected string prefix;
    protected int from;
    protected int to;
    protected float duration;
    protected float elapsed;

    public static TweenerUILabel Begin(GameObject go, float duration, int value, int startValue)
    {
        TweenerUILabel tweener = go.GetComponent<TweenerUILabel>();
        if (tweener == null)
        {
            tweener = go.AddComponent<TweenerUILabel>();
        }
        tweener.label = go.GetComponent<UILabel>();
        tweener.prefix = tweener.label.text.TrimEnd("0123456789".ToCharArray());
        tweener.from = startValue;
        tweener.to = value;
        tweener.duration = duration;
        tweener.elapsed = 0;
        tweener.enabled = true;
        tweener.label.text = tweener.prefix + startValue;
        return tweener;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // At 0.5 s of a 2 s tween from 0 to 100, t is 0.25 and the label shows prefix + 25; a
        // duration of zero or less shows the target at once.
        float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
        label.text = prefix + (int)(from + (to - from) * t);
        if (t >= 1)
        {
            enabled = false;
        }
    }
}
