using System;

/// <summary>
/// The main player's skills.
/// </summary>
public class SkillMng
{
    /// <summary>
    /// The military soul skill changed, and its icon with it.
    /// </summary>
    public event Action OnMilitarySkillEvent;
}
