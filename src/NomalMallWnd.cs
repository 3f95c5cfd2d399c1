/*
 * Shows one mall's goods and a detail panel for buying the selected one. UpdataMallType sets the
 * mall type and clears the selection. OnOpen asks the server for that mall's list, and the reply
 * event runs RefreshMallList, which fills reusable rows and clicks the selected or first row. Each
 * row gets SetBuy as its callback. SetBuy fills the detail panel, then RefreshBuyNum works out the
 * purchase count caps. AddBuyNum and ReduceBuyNum step the count. SureBuy checks stock, funds,
 * authority and bag space before a confirm dialog sends the purchase. The methods share storeRef,
 * curMallRef, storeInfo, whichOne, buyNum, maxNum and resourceNum.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using st.net.NetBase;

public class NomalMallWnd : SubWnd
{
    public UIGrid uiFather;
    public UILabel nameLab;//物品名字
    public UILabel itemDesLab;//物品简介
    public UILabel qualityLab;//质量，播放
    public UILabel buyNumLab;
    public UILabel totalPrizeLab;
    public UILabel oriPriceLab;
    public UISprite oricostIcon;
    public UILabel discountLab;
    public UISprite discountIcon;
    public UISprite buyTypeSpr;
    public UIButton confirmBtn;
    public UIExGrid itemFather;

    //预览
    public UITexture modelTexture;

    //广告位置显示
    public UIButton advLeftBtn;
    public UIButton advRightBtn;
    public UIButton advBuyBtn;
    public UILabel advDesLab;
    public UISprite advCostSpr;
    public UILabel advCostNum;
    public UIExGrid advUiFather;
    protected ItemUI advItem;

    //随机刷新,要显示红点
    public UIButton refreshBtn;
    public GameObject refreshObj;
    public UILabel nextRefreshTime;

    //暂停销售,传配置表 offtimelist 数字替换 
    public GameObject stopSellLab;
    public UILabel stopLeftTime;//暂停时间
    public UIScrollView scrollView;
    public UILabel timesLab; //次数
    public GameObject label;//有限制的时候，显示label

    public UILabel allSoldLab; //全部卖光
    public UILabel noLimitLab;

    //军衔和emblen
    public GameObject honorObj;
    public UILabel honorLabel;
    public GameObject jackpotObj;
    public UILabel jackpotLabel;

    /// <summary>
    /// Mall id sent with refresh and buy requests. Replies for other ids are ignored against it.
    /// </summary>
    protected MallType curWndType;
    public GameObject[] beanSprBg = new GameObject[5];
    public GameObject[] beanSpr = new GameObject[5];

    //确认购买物品
    protected ItemUI confirmItem;

    //允许购买的最大数量 分母
    //涉及到购买次数的问题;
    protected int buyNum = 1;
    /// <summary>
    /// Display index of the selected row, with -1 for none. It is kept across list refreshes so the
    /// same row is reselected while it still exists.
    /// </summary>
    protected int whichOne = -1;
    //这个字典是处理item显示的关键
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();


    protected store_cell_info storeInfo;
    //指定商品的配置表单无
    protected StoreCellRef storeRef;
    //商场配置表;
    protected StoreRef curMallRef;

    //最大值
    protected int maxNum;
    //自己可以媲美的最大值
    protected int resourceNum;
    protected int curSelect;

    public GameObject honor;
    public GameObject emblem;
    public GameObject onlyOne;
    private void Awake()
    {
        if (this.refreshBtn != null)
        {
            UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
        }
    }

    private void ShowHonor()
    {
        // Builds a preview icon under honor from the fixed value 13, shown at 60% size.
        ItemUI honorItem = ItemUI.CreatNew(honor.transform, Vector3.zero, Vector3.one, true);
        EquipmentInfo info = new EquipmentInfo(13, EquipmentBelongTo.PREVIEW);
        honorItem.FillInfoUI(info, true);
        honorItem.transform.localScale = new Vector3(0.6f, 0.6f, 1);
    }

    private void ShowEmblem()
    {
        // Same as ShowHonor, with the fixed value 18, under emblem.
        ItemUI emblemItem = ItemUI.CreatNew(emblem.transform, Vector3.zero, Vector3.one, true);
        EquipmentInfo info = new EquipmentInfo(18, EquipmentBelongTo.PREVIEW);
        emblemItem.FillInfoUI(info, true);
        emblemItem.transform.localScale = new Vector3(0.6f, 0.6f, 1);
    }








    #region GUIBase 
    protected override void OnOpen()
    {
        base.OnOpen();
        // The honor and emblem icons are made once; the tabs open this page again.
        if (honor != null && honor.GetComponentInChildren<ItemUI>() == null)
        {
            ShowHonor();
        }
        if (emblem != null && emblem.GetComponentInChildren<ItemUI>() == null)
        {
            ShowEmblem();
        }
        // Only asks for the list. Rows are drawn later, when OnRefreshMallEvent calls
        // RefreshMallList with this mall's id.
        GameCenter.mallMng.C2S_AskRefresh((ushort)MessageCode.MallRefreshList, (int)curWndType);
        scrollView.ResetPosition();
        // Nudges a vertical list by a small drag amount after resetting it.
        if (scrollView.shouldMoveVertically)
        {
            scrollView.SetDragAmount(0.03f, 0.001f, false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Both handlers are attached only while the page is bound. Unbinding removes the same
        // delegates, so updates stop reaching a closed page.
        if (_bind)
        {
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
                GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshHonor;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
                GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshHonor;
        }
    }
    #endregion

#region UI
    public void UpdataMallType(MallType _type)
    {
        curWndType = _type;
        // Clearing storeInfo and whichOne makes the next RefreshMallList select the first row of
        // the new mall.
        whichOne = -1;
        storeInfo = null;
        if (this.honorObj != null)
        {
            // The honor and emblem counters show only on their own mall types.
            honorObj.SetActive(curWndType == MallType.HORNORMALL);
        }
        if (this.jackpotObj != null)
        {
            jackpotObj.SetActive(curWndType == MallType.JACKPOT);
        }



    }
    /// <summary>
    /// 打开时刷新列表;
    /// </summary>
    /// <param name="mallID"></param>
    private void RefreshMallList(int mallID)
    {
        // OnRefreshMallEvent is shared by all malls, so replies for another mall id are dropped.
        if (mallID != (int)curWndType)
        {
            return;
        } //荣誉和emblem的

        if (this.honorLabel != null)
        {
            honorLabel.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.CurHonor;
        }
        if (this.jackpotLabel != null)
        {
            jackpotLabel.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.CurEmblem;
        }

        MallMngData data = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);
        StoreRef mallRef = ConfigMng.Instance.GetMallRef((int)curWndType);
        curMallRef = mallRef;

        // A zero first entry means no sale stop. Otherwise the first four entries fill #0# to #3#
        // in the stop text, so the list needs at least four values.
        if (mallRef.offTimeList[0] == 0)
        {
            stopSellLab.SetActive(false);
        }
        else
        {
            stopSellLab.SetActive(true);
            TextReplaceConfigRef timeText = ConfigMng.Instance.GetTextReplaceConfigRef((int)UIInfoMessage.StopSellTimes);
            if (timeText != null)
            {
                stopLeftTime.text = "[b][03f303]" + timeText.textReplace.Replace("#0#", mallRef.offTimeList[0].ToString())
                                                      .Replace("#1#",mallRef.offTimeList[1].ToString())
                        .Replace("#2#", mallRef.offTimeList[2].ToString())
                        .Replace("#3#", mallRef.offTimeList[3].ToString());
            }
        }

        // The auto-refresh panel shows only when both an auto refresh time and a refresh cost type
        // are set.
        if (data.autoFreshTimes == 0 || curMallRef.refreshCostType == 0)
        {
            if (this.refreshObj != null)
            {
                refreshObj.SetActive(false);
            }
        }
        else
        {
            //限时刷新,需要注意,开关和不开的变化;
            if (this.refreshObj != null)
            {
                refreshObj.SetActive(true);
            }

            if (this.nextRefreshTime != null)
            {
                nextRefreshTime.text = "[b]" + GameCenter.mallMng.ToDateTime(data.autoFreshTimes);
            }
            
        }

        // Every row is hidden first, so rows left over from a longer list stay hidden.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        // index counts only the rows shown. Cells whose prof is neither 0 nor the player's are
        // skipped. For example, cells A (prof 0), B (another prof) and C (prof 0) land at indexes
        // 0 and 1.
        int index = 0;
        for (int i = 0; i < data.mallCellDic.Count; i++)
        {

            StoreCellRef cellRef = ConfigMng.Instance.GetStoreCellRef((int)data.mallCellDic[i].config_id);
            if (cellRef.prof != 0 && cellRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
            {
                continue;
            }

            // A row is created only when none exists at this index. Otherwise the existing row is
            // refilled.
            if (!allItems.ContainsKey(index))
            {
                NormalMallItem item = NormalMallItem.CreateNew(data.mallCellDic[i], uiFather.transform);
                item.SetData(data.mallCellDic[i], mallRef.discountLimit, index, SetBuy);
                allItems.Add(index, item);
            }
            else
            {
                allItems[index].SetData(data.mallCellDic[i], mallRef.discountLimit, index, SetBuy);
            }
            allItems[index].gameObject.SetActive(true);
            index++;
        }
        if (uiFather != null)
        {
            uiFather.Reposition();
        }


        if (storeInfo == null || whichOne >= index)
            {
                //默认打开时刷新第一个item
                if (allItems.Count != 0)
                {
                    // With no current selection, or one past the rows now listed, the first row is
                    // clicked so the detail panel is filled.
                    allItems[0].SendMessage("OnClick", allItems[0]);
                }
            
        }
        else
        {
            // Clicking the same row again refills the detail panel from this refresh's data, such
            // as an updated buy count.
            allItems[whichOne].SendMessage("OnClick", allItems[whichOne]);
        }

    }

    /// <summary>
    /// 用来对购买进行初始化
    /// </summary>
    /// <param name="info">StoreInfo</param>
    /// <param name="_index">物品序号</param>
    private void SetBuy(store_cell_info info, int _index)
    {
        // Both labels start hidden, and RefreshBuyNum turns on whichever applies.
        noLimitLab.gameObject.SetActive(false);
        allSoldLab.gameObject.SetActive(false);
        storeInfo = info;
        // buyNum is kept when the same row is clicked again, so a list refresh does not lose the
        // count.
        if (whichOne != _index)
        {
            buyNum = 1;
        }
        whichOne = _index;
        if (storeInfo != null)
        {
            storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id); //转换获得配置表的信息,用来做已拥有，消耗，值;
            EquipmentInfo item = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);  //实际购买的东西;
            EquipmentInfo costItem = new EquipmentInfo(storeRef.costType,EquipmentBelongTo.PREVIEW);  //付费的东西;
            nameLab.text = "[b]" + item.ItemStrColor + item.ItemName;
            // Turns literal backslash-n sequences in the description into line breaks.
            string des = item.Description.Replace(@"\n", "\r\n");
            itemDesLab.text = "[b]" + des;
            if (qualityLab != null)
            {
                // For armor or items with no family, the profession name uses the item's colour
                // when it matches the player's profession, or red when it does not.
                if (item.Family == EquipmentFamily.ARMOR || item.Family == EquipmentFamily.NONE)
                {
                    StringBuilder qualityStr = new StringBuilder();
                    if (item.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        qualityStr.Append(item.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(item.NeedProf).name);
                        qualityStr.Append(item.QualityName).Append(item.FamilyName);
                    }
                    else
                    {
                        qualityStr.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(item.NeedProf).name);
                        qualityStr.Append(item.QualityName).Append(item.FamilyName);
                    }
                    qualityLab.text = "[b]" + qualityStr.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + item.QualityName + item.FamilyName;
                }
            }

            buyTypeSpr.spriteName = costItem.IconName;
          
            int oriPrice = storeRef.costNum;
            // Discounted unit price uses integer arithmetic: the cost is multiplied by rate and
            // limit (hundredths each) before dividing by 10000. For example, 200 * 80 * 100 /
            // 10000 = 160. The division comes last, so only the final remainder is dropped.
            int discountPrice =
                    storeRef.costNum * storeRef.discountRate * this.curMallRef.discountLimit / 10000;
            // When the discount changes nothing, the struck original price is hidden. For example,
            // rate 100 and limit 100 give 200 * 100 * 100 / 10000 = 200.
            if (oriPrice == discountPrice)
            {
                oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                if (this.oriPriceLab != null)
                {
                    oriPriceLab.text = "[b]" + oriPrice;
                }
                if (this.oricostIcon != null)
                {
                    oricostIcon.gameObject.SetActive(true);
                    oricostIcon.spriteName = costItem.IconName;
                }
            }
            if (this.discountLab != null)
            {
                discountLab.text = "[b]" + discountPrice;
            }
            if (this.discountIcon != null)
            {
                discountIcon.spriteName = costItem.IconName;
            }

            // The confirm icon is created once and refilled for each selection.
            if (this.confirmItem == null)
            {
                confirmItem = ItemUI.CreatNew(itemFather, 1);
                
                
            }
            buyNumLab.text = "[b]" + buyNum.ToString();
            // Total is the discounted unit price times buyNum. For example, 160 * 3 = 480.
            totalPrizeLab.text =
                "[b]" + (storeRef.costNum * storeRef.discountRate * this.curMallRef.discountLimit / 10000 * buyNum).ToString();
            confirmItem.FillInfo(item);
            // This may lower buyNum and rewrite the count and total labels just set.
            RefreshBuyNum();
            // onClick is assigned, not added, so repeated selections leave one SureBuy handler.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }

    //用于控制购买单价的显示
    private void RefreshBuyNum()
    {
        // For items that are not Only, a buyLimits of 0 means unlimited. Otherwise the remaining
        // count is buyLimits minus buy_num. When that is 0, the sold-out label shows. If not,
        // buyNum is capped to it: with a limit of 5, 3 bought and buyNum at 4, buyNum becomes 2.
        if (!storeRef.Only )
        {
            if (this.onlyOne != null)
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
                if (storeRef.buyLimits - storeInfo.buy_num == 0)
                {
                    label.gameObject.SetActive(false);
                    allSoldLab.gameObject.SetActive(true);
                }
                else
                {
                    timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num).ToString();
                    buyNum = (storeRef.buyLimits - storeInfo.buy_num) < buyNum ? (int)(storeRef.buyLimits - storeInfo.buy_num) : buyNum;
                    buyNumLab.text = "[b]" + buyNum.ToString();
                    totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * this.curMallRef.discountLimit / 10000 * buyNum).ToString();
                }
            }
        }
        else
        {
                // For Only items, the single-purchase marker replaces the limit labels, provided
                // onlyOne is set.
                if (this.onlyOne != null)
                {
                    onlyOne.SetActive(true);
                    label.gameObject.SetActive(false);
                    noLimitLab.gameObject.SetActive(false);
                }
        }

        //计算拥有数量
        if (storeRef.costType == (int)MallInfo.BINDDIAMOND)
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID((int)MallInfo.DIAMOND) +
                    GameCenter.inventoryMng.GetNumberByID((int)MallInfo.BINDDIAMOND);
        }
        else
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID(storeRef.costType);
        }

        //计算能够购买数量
        if (storeRef.buyLimits == 0)
        {
            // Funds divided by the discounted unit price, rounded down. For example, 500 / 160 =
            // 3.125 gives 3.
            maxNum = Mathf.FloorToInt((float)resourceNum /
                                      (storeRef.costNum * storeRef.discountRate * this.curMallRef.discountLimit / 10000));
        }
        else
        {
            // With a limit, the cap is the purchases left, whatever the funds.
            maxNum = storeRef.buyLimits - (int)storeInfo.buy_num;

        }
    }

    /// <summary>
    /// 购买回调函数,进行条件判断;
    /// </summary> 
    /// <param name="go"></param>
    private void SureBuy(GameObject go)
    {
        // Checks run in order: limit left, funds, authority, bag space, then a confirm dialog. Any
        // failure shows a message and stops.
        bool canBuy = false;
        if (storeRef != null)
        {
            EquipmentInfo costItem = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            // A limited item with nothing left shows the sell-out message.
            if (maxNum == 0 && storeRef.buyLimits != 0)
            {
                GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.SellOut, delegate(object[] _objs)
                {
                    return;
                });
                return;
            }
            // Fails if one unit is unaffordable, buyNum exceeds maxNum, or the total exceeds
            // funds. Diamond or bind-diamond costs show message 137, whose callback opens the
            // recharge window. Other currencies name the missing one.
            if (Mathf.FloorToInt(resourceNum / (storeRef.costNum * storeRef.discountRate * this.curMallRef.discountLimit / 10000))==0 || buyNum > maxNum ||
                (storeRef.costNum * storeRef.discountRate * this.curMallRef.discountLimit / 10000) * buyNum > resourceNum)
            {
                if (storeRef.costType == (int)MallInfo.DIAMOND || storeRef.costType == (int)MallInfo.BINDDIAMOND)
                {
                    GameCenter.messageMng.AddClientMsg(137, delegate(object[] _objs)
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, GUIType.NONE);
                        return;
                    });
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[] { costItem.ItemName });
                }
                return;
            }
            // NO always passes. VIP and MILITARY compare authorityLevel with the player's VIP or
            // military level. Any other value leaves canBuy false, so nothing happens.
            switch (storeRef.authorityType)
            {
                case AuthorityType.NO:
                    canBuy = true;
                    break;
                case AuthorityType.VIP:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
                    {
                        GameCenter.messageMng.AddClientMsg(205, new string[] { storeRef.authorityLevel.ToString() });
                    }
                    else
                    {
                        canBuy = true;
                    }

                    break;
                case AuthorityType.MILITARY:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv)
                    {
                        GameCenter.messageMng.AddClientMsg(206);
                    }
                    else
                    {
                        canBuy = true;
                    }


                    break;
            }

            if (canBuy)
            {

                int emptyCount = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
                EquipmentInfo itemInfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
                // Slots needed are units divided by the stack size, rounded up. For example, 25
                // units with stacks of 10 need 3 slots.
                int needCount = Mathf.CeilToInt((float)buyNum/ itemInfo.StackMaxCount);

                // The bag warning appears when the bag counts as full or the needed slots exceed
                // the free ones.
                if (GameCenter.inventoryMng.IsBagFull|| needCount>emptyCount)
                {
                    GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.BagFull);
                    return;
                }

                // The dialog shows the total label text and the cost name. Only the confirm
                // callback sends the purchase, with mall type, cell id and buyNum.
                GameCenter.messageMng.AddClientMsg(469, new string[] { totalPrizeLab.text, storeRef.costName }, delegate(object[] _objs)
                {
                    GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                }, delegate(object[] _objs)
                {
                    return;
                });
            }
        }

    }

    private void ClickRefresh(GameObject go)
    {
        // The refresh cost is checked against diamonds. Being short opens the recharge prompt.
        // Otherwise a confirm dialog sends a manual refresh, whose reply comes back through
        // OnRefreshMallEvent.
        if (curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
        {
            GameCenter.messageMng.AddClientMsg(137, delegate(object[] _objs)
           {
               GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, GUIType.NONE);
               return;
           });
            return;
        }
        GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.Refresh, new string[] { curMallRef.refrshCost.ToString() }, delegate(object[] _objs)
        {
            GameCenter.mallMng.C2S_AskRefresh((ushort)MessageCode.MallManuelRefresh, (int)curWndType);
        }, delegate(object[] _objs)
        {
            return;
        });


    }

    public void AddBuyNum()
    {
        if (buyNum < maxNum)
        {
            // Steps by 10 once buyNum is at least 10 and 10 more still fit, otherwise by 1. With
            // maxNum 25, buyNum goes 1 to 10 by ones, then 20, then 21 to 25.
            if (buyNum >= 10 && (buyNum + 10) <= maxNum)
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
            // At or past the cap, buyNum is clamped to maxNum, or to 1 when maxNum is 0, and the
            // cannot-buy-more message shows.
            if (maxNum == 0)
            {
                buyNum = 1;
            }
            else
            {
                buyNum = maxNum;
            }
            GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.CannotMore);
        }
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * this.curMallRef.discountLimit / 10000 * buyNum).ToString();
    }

    public void ReduceBuyNum()
    {
        // The count never drops below 1.
        if (buyNum <= 1)
        {
            return;
        }

        buyNum--;
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * this.curMallRef.discountLimit / 10000 * buyNum).ToString();
    }

    #endregion


    //军衔和emblem相关的;
    private void RefreshHonor(ActorBaseTag _tag, int _value, bool _state)
    {
        // Only honor and emblem changes are handled, each written to its own label.
        if (_tag != ActorBaseTag.Hornor && _tag != ActorBaseTag.Emblem)
        {
            return;
        }
        if (this.honorLabel != null && _tag == ActorBaseTag.Hornor)
        {
            honorLabel.text = "[b]" + _value;
        }
        if (this.jackpotLabel != null && _tag == ActorBaseTag.Emblem)
        {
            jackpotLabel.text = "[b]" + _value;
        }
    }
}
