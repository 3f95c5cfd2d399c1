using System.Collections.Generic;

/// <summary>
/// The battlefield: the uids of the team members who are ready.
/// </summary>
public class BattleFieldMng
{
    protected List<ulong> battleReadyMemList = new List<ulong>();

    public List<ulong> BattleReadyMemList { get { return battleReadyMemList; } }
}
