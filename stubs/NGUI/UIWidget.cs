// Small replacement of the NGUI UI library (not NGUI's code): widgets — UIWidget base, UILabel, UISprite, UITexture — and their text for the player's show command.
using System.Globalization;
using UnityEngine;

public class UIWidget : MonoBehaviour, IShowable
{
    public Color color = Color.white;

    public virtual string Show() { return null; }

    protected static string F2(float v) { return v.ToString("0.00", CultureInfo.InvariantCulture); }

    protected static bool IsWhite(Color c) { return c.r == 1f && c.g == 1f && c.b == 1f && c.a == 1f; }

    protected static string Rgba(Color c)
    {
        CultureInfo ic = CultureInfo.InvariantCulture;
        return "RGBA(" + c.r.ToString("0.000", ic) + ", " + c.g.ToString("0.000", ic) + ", "
            + c.b.ToString("0.000", ic) + ", " + c.a.ToString("0.000", ic) + ")";
    }
}

public class UILabel : UIWidget
{
    /// <summary>
    /// text is a plain field here, so setting it triggers no layout or redraw, unlike NGUI's
    /// UILabel.text property.
    /// </summary>
    public string text = "";

    public override string Show() { return enabled ? "label \"" + (text ?? "") + "\"" : null; }
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1f;

    public override string Show()
    {
        if (!enabled) return null;
        string s = "sprite \"" + (spriteName ?? "") + "\"";
        if (fillAmount < 1f) s += " fill " + F2(fillAmount);
        if (!IsWhite(color)) s += " color " + Rgba(color);
        return s;
    }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;

    public override string Show()
    {
        if (!enabled) return null;
        return "texture " + (mainTexture != null ? "\"" + mainTexture.name + "\"" : "none");
    }
}
