/// <summary>
/// An actor as the game sees it, answering from its server data.
/// </summary>
public class ActorInfo
{
    protected ActorData data;

    public int Prof { get { return data.prof; } }
    public ulong ServerInstanceID { get { return data.serverInstanceID; } }
    public string Name { get { return data.name; } }
    public int Level { get { return data.level; } }
    public int CurHp { get { return data.hp; } }
    public int MaxHp { get { return data.maxHp; } }
}
