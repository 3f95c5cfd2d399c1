/// <summary>
/// The server's data of one actor.
/// </summary>
public class ActorData
{
    public int prof;
    public ulong serverInstanceID;
    public string name = string.Empty;
    public int level;
    public int hp;
    public int maxHp;
}
