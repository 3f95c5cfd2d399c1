/// <summary>
/// The main player's guild as the client knows it.
/// </summary>
public class GuildInfo
{
    protected FDictionary dungeonPlayerDic = new FDictionary();
    /// <summary>
    /// The players of the guild dungeon call by uid (GuildNewDungeonData), in the server's order.
    /// </summary>
    public FDictionary DungeonPlayerDic { get { return dungeonPlayerDic; } }
}
