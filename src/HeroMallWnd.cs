/*
 * Hero mall window: on open it asks the mall manager for the HEROMALL cell list. Each
 * OnRefreshMallEvent for this mall rebuilds the cell grid, the stop-sell and auto-refresh labels
 * and the currency count. Clicking a cell calls SetBuy, which fills the detail panel, and
 * RefreshBuyNum then works out the remaining limit, the spendable resource and maxNum. AddBuyNum
 * and ReduceBuyNum move buyNum within those bounds. SureBuy checks stock, money, VIP or military
 * rank and bag space before asking for confirmation and sending the buy request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using st.net.NetBase;
using UnityEngine;

public class HeroMallWnd : GUIBase
{
    #region Field

    #region UI组件
    public UIGrid uiFather;
    public UnityEngine.GameObject[] beanSprBg = new UnityEngine.GameObject[5];
    public UnityEngine.GameObject[] beanSpr = new UnityEngine.GameObject[5];
    public UILabel nameLab;
    public UILabel itemDesLab;
    public UILabel qualityLab;
    public UILabel buyNumLab;
    public UILabel totalPrizeLab;
    public UILabel oriPriceLab;
    public UISprite oricostIcon;
    public UILabel discountLab;
    public UISprite discountIcon;
    public UISprite buyTypeSpr;
    public UIButton confirmBtn;
    public UIExGrid itemFather;
    public UITexture modelTexture;
    public UIButton advLeftBtn;
    public UIButton advRightBtn;
    public UIButton advBuyBtn;
    public UILabel advDesLab;
    public UISprite advCostSpr;
    public UILabel advCostNum;
    public UIExGrid advUiFather;
    protected ItemUI advItem;
    public UIButton refreshBtn;
    public UnityEngine.GameObject refreshObj;
    public UILabel nextRefreshTime;
    public UnityEngine.GameObject stopSellLab;
    public UILabel stopLeftTime;
    public UIScrollView scrollView;
    public UILabel timesLab;
    public UnityEngine.GameObject label;
    public UILabel allSoldLab;
    public UILabel noLimitLab;
    public UILabel moneyNum;
    public UnityEngine.GameObject soul;
    public UnityEngine.GameObject onlyOne;
    #endregion

    #region
    protected ItemUI confirmItem;
    /// <summary>
    /// Mall id used in every request and to filter refresh events; the window handles only this one
    /// mall.
    /// </summary>
    protected MallType curWndType = MallType.HEROMALL;
    /// <summary>
    /// Quantity chosen for the selected cell; reset to 1 when a different cell is selected and
    /// clamped by RefreshBuyNum and AddBuyNum.
    /// </summary>
    protected int buyNum = 1;
    /// <summary>
    /// Server data of the selected cell (config id, cell id, units bought); null until a cell is
    /// selected.
    /// </summary>
    protected st.net.NetBase.store_cell_info storeInfo;
    protected StoreCellRef storeRef;
    protected StoreRef curMallRef;
    /// <summary>
    /// Upper bound for buyNum: the remaining purchase limit, or for unlimited cells the number of
    /// units the held resource pays for.
    /// </summary>
    protected int maxNum;
    /// <summary>
    /// Amount of the cell's cost currency the player holds; for bound diamonds it is bound plus
    /// normal diamonds.
    /// </summary>
    protected int resourceNum;
    /// <summary>
    /// Index of the selected cell in allItems; -1 until the first selection.
    /// </summary>
    protected int whichOne = -1;
    protected int curSelect;

    /// <summary>
    /// Cell views keyed by position 0..n-1, kept and reused between refreshes; views past the
    /// current list length stay hidden.
    /// </summary>
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();
    #endregion

    #region 窗口事件
    protected override void OnOpen()
    {
        base.OnOpen();
        // The preview is built only when a soul anchor is assigned in the inspector.
        if (soul != null)
            ShowSoul();
        // The list arrives later through OnRefreshMallEvent, which HandEvent binds to
        // RefreshMallList.
        GameCenter.mallMng.C2S_AskRefresh((ushort)MessageCode.MallRefreshList, (int)curWndType);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
            GameCenter.inventoryMng.OnBackpackUpdate += MoneyNumChange;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
            GameCenter.inventoryMng.OnBackpackUpdate -= MoneyNumChange;
        }
    }
    #endregion

    #endregion

    #region method

    void Awake()
    {
        // Assigning onClick replaces any earlier handler on the refresh button; the button is
        // optional.
        if (refreshBtn != null)
            UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
        mutualExclusion = true;
    }

    public void ShowSoul()
    {
        // Creates a new ItemUI under soul each time this runs, shown at 0.6 scale.
        ItemUI soulItem = ItemUI.CreatNew(soul.transform, Vector3.zero, Vector3.one, true);
        EquipmentInfo info = new EquipmentInfo(15, EquipmentBelongTo.PREVIEW);
        soulItem.FillInfoUI(info, true);
        soulItem.transform.localScale = new Vector3(0.6f, 0.6f, 1.0f);
    }

    private void RefreshMallList(int mallID)
    {
        // The event is shared by all malls, and ids of other malls are ignored.
        if (mallID != (int) curWndType)
            return;

        MallMngData curMallData = GameCenter.mallMng.GetMallDicByMallId((int) curWndType);
        StoreRef mallRef = ConfigMng.Instance.GetMallRef((int) curWndType);
        // Cached for SetBuy, RefreshBuyNum, SureBuy, ClickRefresh and MoneyNumChange, which read
        // the discount limit, refresh cost and main resource from it.
        curMallRef = mallRef;
        moneyNum.text = GameCenter.inventoryMng.GetNumberByType(curMallRef.mianRes).ToString();

        // A first stop-sell value of 0 hides the notice. Otherwise the first four values fill the
        // #0# to #3# placeholders of the configured text, so offTimeList needs at least four
        // entries.
        if (mallRef.offTimeList[0] == 0)
        {
            stopSellLab.SetActive(false);
        }
        else
        {
            stopSellLab.SetActive(true);
            TextReplaceConfigRef stopSellTime = ConfigMng.Instance.GetTextReplaceConfigRef((int) UIInfoMessage.StopSellTimes);
            if (stopSellTime != null)
                stopLeftTime.text = "[b][03f303]" + stopSellTime.textReplace.Replace("#0#", mallRef.offTimeList[0].ToString())
                .Replace("#1#", mallRef.offTimeList[1].ToString()).Replace("#2#", mallRef.offTimeList[2].ToString())
                .Replace("#3#", mallRef.offTimeList[3].ToString());
        }

        // autoFreshTimes 0 hides the auto-refresh info; any other value is shown as converted by
        // the manager's ToDateTime.
        if (curMallData.autoFreshTimes == 0)
        {
            if (refreshObj != null)
                refreshObj.SetActive(false);
        }
        else
        {
            if (refreshObj != null)
                refreshObj.SetActive(true);
            if (nextRefreshTime != null)
                nextRefreshTime.text = "[b]" + GameCenter.mallMng.ToDateTime(curMallData.autoFreshTimes);
        }

        // Hides every cached cell first, so cells beyond a shorter new list stay hidden; keys are
        // 0..Count-1, matching how they are added below.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
                allItems[i].gameObject.SetActive(false);
        }

        int whichLine = 0;
        // Cells are reused by position: an existing view gets the new data and a missing one is
        // created. whichLine counts the cells shown and ends equal to the list length.
        for (int i = 0; i < curMallData.mallCellDic.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                NormalMallItem item = NormalMallItem.CreateNew(curMallData.mallCellDic[i], uiFather.transform);
                // SetBuy is passed as the click callback, so clicking a cell fills the detail
                // panel with that cell.
                item.SetData(curMallData.mallCellDic[i], mallRef.discountLimit, whichLine, SetBuy);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetData(curMallData.mallCellDic[i], mallRef.discountLimit, whichLine, SetBuy);
            }
            allItems[i].gameObject.SetActive(true);
            whichLine++;
        }

        if (uiFather != null)
        {
            // Re-lays out the grid after cells were shown, hidden or created.
            uiFather.Reposition();
        }

        // With no selection, or one past the cells now listed, the first cell is clicked;
        // otherwise the previously selected index is clicked again so the detail panel shows
        // fresh data.
        if (storeInfo == null || whichOne >= whichLine)
        {
            // With an empty list nothing is selected and the detail panel keeps its previous
            // content.
            if (allItems.Count != 0)
                allItems[0].SendMessage("OnClick", allItems[0]);
        }
        else
        {
            allItems[whichOne].SendMessage("OnClick", allItems[whichOne]);
        }
    }

    /// <summary>
    /// Click callback for a cell. buyNum is reset to 1 only when the index changes, so re-selecting
    /// the same cell after a refresh keeps the chosen quantity. It then fills the detail panel and
    /// ends with RefreshBuyNum.
    /// </summary>
    private void SetBuy(st.net.NetBase.store_cell_info info, int _index)
    {
        // Both limit labels start hidden, and RefreshBuyNum shows whichever applies.
        noLimitLab.gameObject.SetActive(false);
        allSoldLab.gameObject.SetActive(false);
        storeInfo = info;
        if (whichOne != _index)
        {
            buyNum = 1;
        }
        whichOne = _index;
        if (storeInfo != null)
        {
            storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
            EquipmentInfo item = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
            EquipmentInfo costItem = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            nameLab.text = "[b]" + item.ItemStrColor + item.ItemName;
            // Turns literal backslash-n sequences in the description into real line breaks.
            string des = item.Description.Replace(@"\n", "\r\n");
            itemDesLab.text = "[b]" + des;
            if (qualityLab != null)
            {
                // Armor and no-family items also show the profession name. It takes the item's
                // color when that profession is the player's, and red otherwise.
                if (item.Family == EquipmentFamily.ARMOR || item.Family == EquipmentFamily.NONE)
                {
                    StringBuilder qualityStr = new StringBuilder();
                    if (item.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        qualityStr.Append(item.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(item.NeedProf).name)
                            .Append(item.QualityName).Append(item.FamilyName);
                    }
                    else
                    {
                        qualityStr.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(item.NeedProf).name)
                            .Append(item.QualityName).Append(item.FamilyName);
                    }
                    qualityLab.text = "[b]" + qualityStr.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + item.QualityName + item.FamilyName;
                }
            }

            buyTypeSpr.spriteName = costItem.IconName;

            int origPrice = storeRef.costNum;
            // Price is costNum * discountRate * discountLimit / 10000 in integer math, truncated;
            // e.g. cost 200, rate 80, limit 50 gives 800000 / 10000 = 80. The same formula is
            // repeated wherever a price is shown or checked.
            int prsentPrice = storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000;

            // With no discount only the original-price icon is hidden; oriPriceLab keeps whatever
            // text it had.
            if (origPrice == prsentPrice)
            {
                oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                if (oriPriceLab != null)
                    oriPriceLab.text = "[b]" + origPrice;
                if (oricostIcon != null)
                {
                    oricostIcon.gameObject.SetActive(true);
                    oricostIcon.spriteName = costItem.IconName;
                }
            }
            if (discountLab != null)
                discountLab.text = "[b]" + prsentPrice;
            if (discountIcon != null)
                discountIcon.spriteName = costItem.IconName;

            if (confirmItem == null)
            {
                // The preview ItemUI is created once and refilled on later selections.
                confirmItem = ItemUI.CreatNew(itemFather, 1);
            }
            buyNumLab.text = "[b]" + buyNum.ToString();
            // Shown with the current buyNum; RefreshBuyNum may lower buyNum and rewrite this label
            // right after.
            totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum);
            confirmItem.FillInfo(item);

            RefreshBuyNum();

            // Rebinds the confirm button on each selection, replacing the earlier handler.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }

    /// <summary>
    /// Sets the limit labels, resourceNum and maxNum for the selected cell; it needs storeRef,
    /// storeInfo and curMallRef already set by SetBuy and RefreshMallList.
    /// </summary>
    private void RefreshBuyNum()
    {
        // Only-cells show the single-item marker instead of limit labels; other cells use
        // buyLimits, where 0 means unlimited.
        if (!storeRef.Only)
        {
            if (onlyOne != null)
            {
                onlyOne.SetActive(false);
            }
            if (storeRef.buyLimits == 0)
            {
                label.gameObject.SetActive(false);
                noLimitLab.gameObject.SetActive(true);
            }
            else
            {
                label.gameObject.SetActive(true);
                // Remaining count is buyLimits minus buy_num; at 0 the cell is shown as sold out.
                if (storeRef.buyLimits - storeInfo.buy_num == 0)
                {
                    label.gameObject.SetActive(false);
                    allSoldLab.gameObject.SetActive(true);
                }
                else
                {
                    timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num).ToString();
                    // Clamps buyNum to the remaining count; e.g. limit 5, already bought 3 and
                    // buyNum 4 gives buyNum 2.
                    buyNum = storeRef.buyLimits - storeInfo.buy_num < buyNum ? (int)(storeRef.buyLimits - storeInfo.buy_num) : buyNum;
                    buyNumLab.text = "[b]" + buyNum.ToString();
                    totalPrizeLab.text = "[b]" + storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum;
                }
            }
        }
        else
        {
            if (onlyOne != null)
            {
                onlyOne.SetActive(true);
                label.gameObject.SetActive(false);
                noLimitLab.gameObject.SetActive(false);
            }
        }

        if (storeRef.costType == (int)MallInfo.BINDDIAMOND)
        {
            // Bound-diamond cells can also be paid with normal diamonds, so both counts are
            // summed.
            resourceNum = GameCenter.inventoryMng.GetNumberByID((int)MallInfo.BINDDIAMOND) + GameCenter.inventoryMng.GetNumberByID((int)MallInfo.DIAMOND);
        }
        else
            resourceNum = GameCenter.inventoryMng.GetNumberByID(storeRef.costType);
        if (storeRef.buyLimits == 0)
        {
            // For unlimited cells maxNum is the units the held amount pays for, rounded down; e.g.
            // 250 held at a price of 80 gives 3.
            maxNum = Mathf.FloorToInt((float)resourceNum / (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000));
        }
        else
        {
            // For limited cells maxNum is the remaining count, whatever the player can afford; the
            // money check happens in SureBuy.
            maxNum = storeRef.buyLimits - (int)storeInfo.buy_num;
        }
    }


    /// <summary>
    /// Confirm-button handler; each failed check posts a client message and stops without buying.
    /// </summary>
    private void SureBuy(GameObject go)
    {
        bool pass = false;//是否满足权限要求
        if (storeRef != null)
        {
            EquipmentInfo costItem = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            // Sold out applies only to limited cells; an unlimited cell with maxNum 0 goes on to
            // the money check below.
            if (maxNum == 0 && storeRef.buyLimits != 0)
            {
                GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.SellOut);
                return;
            }
            // Fails when the player cannot afford even one or the whole buyNum, or when buyNum
            // exceeds maxNum.
            if (Mathf.FloorToInt(resourceNum / (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000)) == 0 || buyNum > maxNum ||
                storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum > resourceNum)
            {
                GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[] { costItem.ItemName });
                return;
            }
            
            // VIP and MILITARY pass when the player's level is at least authorityLevel. Any value
            // not listed leaves pass false, so nothing is bought and no message is shown.
            switch (storeRef.authorityType)
            {
                case AuthorityType.NO:
                    pass = true;
                    break;
                case AuthorityType.VIP:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
                    {
                        GameCenter.messageMng.AddClientMsg(205);
                        break;
                    }
                    else
                    {
                        pass = true;
                    }
                    break;
                case AuthorityType.MILITARY:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv)
                    {
                        GameCenter.messageMng.AddClientMsg(206);
                        break;
                    }
                    else
                    {
                        pass = true;
                    }
                    break;
            }
            if (pass)
            {
                int currentEmptyCount = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
                EquipmentInfo itemInfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
                // Slots needed = buyNum / stack size, rounded up; e.g. 25 at stack 10 needs 3.
                // This blocks when the bag already reports full or they exceed the free slots.
                int emptyNeedCount = Mathf.CeilToInt((float)buyNum / itemInfo.StackMaxCount);
                if (GameCenter.inventoryMng.IsBagFull || emptyNeedCount > currentEmptyCount)
                {
                    GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.BagFull);
                    return;
                }
                // Message 469 asks the player to confirm the shown total and cost name. Only the
                // confirm callback sends the buy request, and then RefreshBuyNum recomputes limits
                // from the data held at that moment.
                GameCenter.messageMng.AddClientMsg(469, new string[] { totalPrizeLab.text, storeRef.costName }, delegate(object[] objs)
                {
                    GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                    RefreshBuyNum();
                }, delegate(object[] objs) { });
            }
        }
    }

    /// <summary>
    /// Manual refresh first asks the player to confirm the configured diamond cost. DiamondCount is
    /// checked only inside the confirm callback, so the balance at confirm time decides. The grid
    /// changes only when OnRefreshMallEvent later reports this mall.
    /// </summary>
    private void ClickRefresh(GameObject go)
    {
        GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.Refresh, new string[] { curMallRef.refrshCost.ToString() },
            delegate(object[] objs)
            {
                if (curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
                { GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[] { new EquipmentInfo((int)MallInfo.DIAMOND, EquipmentBelongTo.PREVIEW).ItemName }); }
                else
                    GameCenter.mallMng.C2S_AskRefresh((ushort)MessageCode.MallManuelRefresh, (int)curWndType);
            }, delegate(object[] objs) { });

    }

    /// <summary>
    /// Backpack update handler that keeps the currency count in step with the inventory; it reads
    /// curMallRef, which is set by RefreshMallList.
    /// </summary>
    private void MoneyNumChange()
    {
        moneyNum.text = GameCenter.inventoryMng.GetNumberByType(curMallRef.mianRes).ToString();

    }

    /// <summary>
    /// 打开英雄挑战界面
    /// </summary>
    private void OpenAdventureWnd()
    {
        // Switches to the hero-killer window with no follow-up window.
        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.NONE);
    }

    /// <summary>
    /// 购买数量增加
    /// </summary>
    public void AddBuyNum()
    {
        // The step is 10 once buyNum is at least 10 and the step stays within maxNum, otherwise 1;
        // e.g. with maxNum 25 it goes 9 to 10, 10 to 20, then 20 to 21.
        if (buyNum < maxNum)
        {
            if (buyNum >= 10 && buyNum + 10 <= maxNum)
            {
                buyNum = buyNum + 10;
            }
            else
            {
                buyNum++;
            }
        }
        else
        {
            // At or above maxNum the value is pinned to maxNum, or to 1 when maxNum is 0, and a
            // cannot-add message is shown.
            if (maxNum == 0)
                buyNum = 1;
            else
                buyNum = maxNum;
            GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.CannotMore);
            
        }
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum);
    }


    /// <summary>
    /// 购买数量减少
    /// </summary>
    public void ReduceBuyNum()
    {
        // buyNum never goes below 1, and only this lower bound is checked because the value only
        // decreases.
        if (buyNum <= 1)
        {
            return;
        }
        buyNum--;
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum);
    }
    #endregion
}
