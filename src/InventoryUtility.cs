/// <summary>
/// Helpers around the bag's windows.
/// </summary>
public static class InventoryUtility
{
    /// <summary>
    /// The window queued to open next.
    /// </summary>
    public static GUIType NextWndType { get; private set; }
    public static SubGUIType NextSubWndType { get; private set; }

    public static void SetNextWndType(GUIType type, SubGUIType subType)
    {
        NextWndType = type;
        NextSubWndType = subType;
    }
}
