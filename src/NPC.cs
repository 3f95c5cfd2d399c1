/// <summary>
/// A non-player character of the scene; a click makes it the main player's target.
/// </summary>
public class NPC : InteractObject
{
    public ulong id;

    void OnClick()
    {
        GameCenter.curMainPlayer.CurTarget = this;
    }
}
