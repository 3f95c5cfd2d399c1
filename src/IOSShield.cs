/*
 * Static checks that tell callers whether CDK rewards, the WeChat feature or the charge-return NPC
 * should be hidden. The CDK and WeChat checks return CurPlaformNeedShield. The NPC check needs
 * both CurPlaformNeedShieldNpc and an id equal to npcID. As written both platform checks return
 * false, so every public check returns false.
 */
using UnityEngine;

public class IOSShield
{
    #region 判断是否应该屏蔽

    #region CDK相关功能
    /// <summary>
    /// CDK奖励是否应该屏蔽
    /// </summary>
    public static bool CDKRewardIsShield()
    {
        bool result = false;
        result = CurPlaformNeedShield();
        return result;
    }
    #endregion

    #region 充值返利相关功能
    protected static string testIPOne = "203.0.113.10";
    /// <summary>
    /// Only this NPC id can be hidden by ChargeReturnRewardNpcIsShield.
    /// </summary>
    protected static int npcID = 520017;  // 太乙道长
    /// <summary>
    /// 判断充值返利中的太乙道长是否应该屏蔽
    /// </summary>
    public static bool ChargeReturnRewardNpcIsShield(int _npcID)
    {
        bool result = false;
        result = CurPlaformNeedShieldNpc() && _npcID == npcID;
        return result;
    }
    #endregion

    #region 微信相关功能
    /// <summary>
    /// 微信功能是否应该屏蔽
    /// </summary>
    public static bool WeiXinIsShield()
    {
        bool result = false;
        result = CurPlaformNeedShield();
        return result;
    }
    #endregion
    #endregion

    #region Ip判断
    /// <summary>
    /// 当前IP是否需要进行屏蔽操作
    /// </summary>
    protected static bool CurIpNeedShield()
    {
        bool result = false;
        string curIp = GameCenter.loginMng.Quaue_IP;
        // True only when the queue IP is non-empty and matches testIPOne exactly.
        result = !string.IsNullOrEmpty(curIp) && string.Equals(testIPOne, curIp);
        return result;
    }
    #endregion

    #region 平台判断
    /// <summary>
    /// 当前平台是否需要进行屏蔽操作
    /// </summary>
    protected static bool CurPlaformNeedShield()
    {
        bool result = false;
        result = false;
        return result;
    }
    /// <summary>
    ///  NpcID相关的平台判断
    /// </summary>
    protected static bool CurPlaformNeedShieldNpc()
    {
        bool result = false;
        return result;
    }
    #endregion
}
