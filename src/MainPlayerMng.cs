/*
 * Keeps the main player's data from the server's user-info and hp messages. The first user-info
 * message makes the scene object, which shares this same MainPlayerInfo. Hp messages that arrive
 * before that update only the info.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// Takes the main player's data from the server and makes the main player's object.
/// </summary>
public class MainPlayerMng
{
    protected MainPlayerInfo mainPlayerInfo = new MainPlayerInfo();
    public MainPlayerInfo MainPlayerInfo { get { return mainPlayerInfo; } }

    public MainPlayerMng()
    {
        GameCenter.netClient.Register<pt_usr_info_d101>(S2C_UsrInfo);
        GameCenter.netClient.Register<pt_usr_hp_d102>(S2C_UsrHp);
    }

    protected void S2C_UsrInfo(pt_usr_info_d101 pt)
    {
        mainPlayerInfo.Update(pt);
        GameCenter.curGameStage.SceneType = (SceneType)pt.scene_type;
        if (GameCenter.curMainPlayer == null)
        {
            GameObject obj = new GameObject("MainPlayer");
            // Keeps the object across scene loads, so later user-info messages reuse it instead of
            // making another.
            Object.DontDestroyOnLoad(obj);
            GameCenter.curMainPlayer = obj.AddComponent<MainPlayer>();
            GameCenter.curMainPlayer.actorInfo = mainPlayerInfo;
        }
        GameCenter.curMainPlayer.curHp = pt.hp;
        funOpen = pt.fun_open;
    }

    protected void S2C_UsrHp(pt_usr_hp_d102 pt)
    {
        mainPlayerInfo.UpdateHp(pt.hp, pt.max_hp);
        if (GameCenter.curMainPlayer != null)
        {
            // Null until the first user-info message makes the object.
            GameCenter.curMainPlayer.curHp = pt.hp;
        }
    }

    /// <summary>
    /// Now, in whole seconds since 1970 (UTC).
    /// </summary>
    public int CurTime { get { return (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds; } }

    protected List<int> funOpen = new List<int>();

    /// <summary>
    /// Whether the function has reached that value.
    /// </summary>
    public bool IsOpenFun(FunctionType type, int param)
    {
        int index = (int)type;
        // The list is read at the function type's number, and a type past its end counts as not
        // open. For example, with funOpen {0, 3}, type 1 with param 2 is open and with param 4 is
        // not.
        return index < funOpen.Count && funOpen[index] >= param;
    }
}
