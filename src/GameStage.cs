/// <summary>
/// The stage the main player is in; its scene type comes with the main player's data.
/// </summary>
public class GameStage
{
    public SceneType SceneType { get; set; }
}
