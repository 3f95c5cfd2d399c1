/// <summary>
/// The item tooltips. The tooltip windows are not in this code, so none is ever open here.
/// </summary>
public static class ToolTipMng
{
    public static void CloseAllTooltip()
    {
    }
}
