using System;
using st.net.NetBase;

/// <summary>
/// The main player's bag and purchases.
/// </summary>
public class InventoryMng
{
    protected int buyGoldTimes;

    /// <summary>
    /// Count of diamond-for-gold purchases made.
    /// </summary>
    public int Times { get { return buyGoldTimes; } }

    /// <summary>
    /// The row of the next purchase; null when every configured purchase is made.
    /// </summary>
    public BuyGoldRef CurBuyGoldRef { get { return ConfigMng.Instance.GetBuyGoldRef(buyGoldTimes + 1); } }

    public event Action DiamondBuyGoldSuccessEvent;

    public InventoryMng()
    {
        GameCenter.netClient.Register<pt_usr_info_d101>(S2C_UsrInfo);
        GameCenter.netClient.Register<pt_buy_gold_d104>(S2C_BuyGold);
    }

    public void C2S_DiamondBuyGold()
    {
        GameCenter.netClient.Send(new pt_req_buy_gold_c104());
    }

    protected void S2C_UsrInfo(pt_usr_info_d101 pt)
    {
        buyGoldTimes = (int)pt.buy_gold_times;
    }

    protected void S2C_BuyGold(pt_buy_gold_d104 pt)
    {
        buyGoldTimes = (int)pt.times;
        if (DiamondBuyGoldSuccessEvent != null)
        {
            DiamondBuyGoldSuccessEvent();
        }
    }
}
