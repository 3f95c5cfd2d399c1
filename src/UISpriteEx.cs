/// <summary>
/// A sprite that can be drawn gray, as locked or unavailable things are.
/// </summary>
public class UISpriteEx : UISprite
{
    public enum ColorGray
    {
        normal = 0,
        Gray = 1,
        No = 2,
    }

    public ColorGray IsGray { get; set; }

    public override string Show()
    {
        string text = base.Show();
        return text == null || IsGray == ColorGray.normal ? text : text + " " + IsGray.ToString().ToLower();
    }
}
