using st.net.NetBase;

/// <summary>
/// One monster of the hero killer.
/// </summary>
public class HeroKillerInfo
{
    public enum MonsterState
    {
        NoOneKillMe = 0,
        Dead = 1,
    }

    protected int localID;
    protected string monsterHeadIcon;
    public MonsterState monsterState;

    /// <summary>
    /// The monster's place in the hero killer, compared with HeroKillerMng.CurProcess.
    /// </summary>
    public int LocalID { get { return localID; } }
    public string MonsterHeadIcon { get { return monsterHeadIcon; } }

    public HeroKillerInfo(hero_killer_monster_des _des)
    {
        localID = (int)_des.id;
        Update(_des);
    }

    public void Update(hero_killer_monster_des _des)
    {
        monsterHeadIcon = _des.head_icon;
        monsterState = (MonsterState)_des.state;
    }
}
