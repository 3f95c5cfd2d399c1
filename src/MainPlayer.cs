/// <summary>
/// The main player's object in the scene.
/// </summary>
public class MainPlayer : InteractObject
{
    public MainPlayerInfo actorInfo;
    public int curHp;

    public int MaxHp { get { return actorInfo.MaxHp; } }
    public int Prof { get { return actorInfo.Prof; } }
    /// <summary>
    /// What the player picked in the scene.
    /// </summary>
    public InteractObject CurTarget { get; set; }
}
