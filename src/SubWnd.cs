/// <summary>
/// A page inside a window, switched by GUIBase.SwitchToSubWnd; it opens and closes as a window does.
/// </summary>
public class SubWnd : GUIBase
{
    public SubGUIType type;
}
