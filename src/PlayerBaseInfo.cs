/// <summary>
/// A player, the main one or another.
/// </summary>
public class PlayerBaseInfo : ActorInfo
{
}
