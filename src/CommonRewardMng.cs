/// <summary>
/// The common reward window's state: the reward system its toggle shows.
/// </summary>
public class CommonRewardMng
{
    public RewardSystemType RewardSystemTypeToggle { get; set; }
}
