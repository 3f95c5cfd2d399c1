/*
 * Tracks the hero-killer challenge from the server's info message. S2C_HeroKillerInfo stores the
 * current target, the challenges and reloads left, merges the monster list into infoDic, and then
 * raises GetServerDataEvent. The C2S_ methods send the info request and the reload request.
 * GoToKillMonster only forwards a monster to whoever listens on GoToKillMonsterEvent.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The hero killer: its monsters, the progress through them, the challenges and reloads left.
/// </summary>
public class HeroKillerMng
{
    /// <summary>
    /// The monsters by id.
    /// </summary>
    public Dictionary<int, HeroKillerInfo> infoDic = new Dictionary<int, HeroKillerInfo>();

    protected int curProcess;
    protected int challengeTimes;
    protected int reloadTimes;

    /// <summary>
    /// The id of the monster to beat next.
    /// </summary>
    public int CurProcess { get { return curProcess; } }

    /// <summary>
    /// Monsters beaten out of all, as shown.
    /// </summary>
    public string ChallengeProcess
    {
        get
        {
            // Counts the monsters in the Dead state. With 5 monsters of which 2 are dead, it
            // returns "2/5"; before any data arrives, it returns "0/0".
            int dead = 0;
            foreach (HeroKillerInfo info in infoDic.Values)
            {
                if (info.monsterState == HeroKillerInfo.MonsterState.Dead)
                {
                    dead++;
                }
            }
            return dead + "/" + infoDic.Count;
        }
    }

    public string RemainReloadTimes { get { return reloadTimes.ToString(); } }

    /// <summary>
    /// True while at least one challenge is left; it is false before the first reply, because
    /// challengeTimes starts at 0.
    /// </summary>
    public bool RemainTimesIsEnough { get { return challengeTimes > 0; } }

    public event Action<HeroKillerInfo> GoToKillMonsterEvent;
    public event Action GetServerDataEvent;
    public event Action<int> InitMonsterSuccessEvent;

    public HeroKillerMng()
    {
        GameCenter.netClient.Register<pt_hero_killer_info_d505>(S2C_HeroKillerInfo);
    }

    public void C2S_AskMonsterData()
    {
        GameCenter.netClient.Send(new pt_req_hero_killer_c505());
    }

    public void C2S_Reload()
    {
        GameCenter.netClient.Send(new pt_req_hero_killer_reload_c506());
    }

    public void GoToKillMonster(HeroKillerInfo info)
    {
        if (GoToKillMonsterEvent != null)
        {
            GoToKillMonsterEvent(info);
        }
    }

    public void OpenShop()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROMALL, GUIType.HEROKILLER);
    }

    protected void S2C_HeroKillerInfo(pt_hero_killer_info_d505 pt)
    {
        curProcess = (int)pt.process;
        challengeTimes = (int)pt.challenge_times;
        reloadTimes = (int)pt.reload_times;
        // Known ids are updated in place, so windows holding a HeroKillerInfo see the change. New
        // ids are added and announced one by one. Monsters missing from the message stay in
        // infoDic.
        foreach (hero_killer_monster_des des in pt.monsters)
        {
            HeroKillerInfo info;
            if (infoDic.TryGetValue((int)des.id, out info))
            {
                info.Update(des);
            }
            else
            {
                infoDic[(int)des.id] = new HeroKillerInfo(des);
                if (InitMonsterSuccessEvent != null)
                {
                    InitMonsterSuccessEvent((int)des.id);
                }
            }
        }
        // Fires after the whole list is merged, so listeners read a complete infoDic.
        if (GetServerDataEvent != null)
        {
            GetServerDataEvent();
        }
    }
}
