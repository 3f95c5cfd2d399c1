using UnityEngine;

public class SystemSettingMng
{
    public enum RendererQuality
    {
        HIGHT,
        MID,
        LOW,
    }

    /// <summary>
    /// The engine's quality level for each setting, indexed by RendererQuality.
    /// </summary>
    protected static readonly int[] qualityLevels = { 5, 3, 1 };

    public void SetQualitySettings(RendererQuality quality)
    {
        QualitySettings.SetQualityLevel(qualityLevels[(int)quality], true);
    }
}
