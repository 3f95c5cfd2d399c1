using UnityEngine;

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
    /// Sets off toward the field boss. There is no scene to walk here, so the way is only told.
    /// </summary>
    public void GoTraceWildBoss(int bossId)
    {
        BossWildRef boss = ConfigMng.Instance.GetWildBossByBossIDRef(bossId);
        Debug.Log("MainPlayer: 前往" + boss.sceneName + "寻找" + boss.name);
    }

    /// <summary>
    /// What the player picked in the scene.
    /// </summary>
    public InteractObject CurTarget { get; set; }
}
