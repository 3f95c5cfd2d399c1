/// <summary>
/// A spot of the world map the player may fly to.
/// </summary>
public class LargeMapInfo
{
    protected BigMapRef refData;

    public LargeMapInfo(BigMapRef _refData)
    {
        refData = _refData;
    }

    public int ID { get { return refData.id; } }
    public string MapName { get { return refData.mapName; } }
    public int TargetScene { get { return refData.targetScene; } }
}
