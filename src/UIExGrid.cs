/// <summary>
/// The game's grid: an NGUI grid that windows fill with rows made from templates.
/// </summary>
public class UIExGrid : UIGrid
{
}
