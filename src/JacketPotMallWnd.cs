/// <summary>
/// Runs a shop window for one mall type, which Awake sets to JACKPOT. OnOpen asks the mall manager
/// for a refresh. The OnRefreshMallEvent handler bound in HandEvent then rebuilds the rows, reusing
/// NormalMallItem rows keyed by list position and hiding the rest. It then clicks one row so that
/// SetBuy fills the detail pane. SetBuy and RefreshBuyNum set storeRef, storeInfo, buyNum, maxNum
/// and resourceNum, which AddBuyNum, ReduceBuyNum and SureBuy read, so a row has to be selected
/// before those run. Buying and manual refresh each go through a confirm message before the request
/// is sent, and the currency labels follow player base updates.
/// </summary>
public class JacketPotMallWnd : GUIBase
{
    public UnityEngine.GameObject[] beanSprBg = new UnityEngine.GameObject[5];
    public UnityEngine.GameObject[] beanSpr = new UnityEngine.GameObject[5];

    public UIGrid uiFather;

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

    //人品币
    public UnityEngine.GameObject honorObj;
    public UILabel honorLabel;

    //数石
    public UnityEngine.GameObject jackpotObj;
    public UILabel jackpotLabel;
    protected MallType curWndType;
    protected ItemUI confirmItem;
    protected st.net.NetBase.store_cell_info storeInfo;
    protected StoreCellRef storeRef;
    protected StoreRef curMallRef;
    /// <summary>
    /// This is the amount to buy. SetBuy resets it to 1 only when a different row is picked, and
    /// RefreshBuyNum caps it at the remaining purchase limit.
    /// </summary>
    protected int buyNum = 1;
    /// <summary>
    /// RefreshBuyNum sets this upper bound on buyNum. For a limited item it is the remaining count;
    /// for an unlimited item it is how many discounted units resourceNum covers.
    /// </summary>
    protected int maxNum;
    /// <summary>
    /// This is the currency held for the selected row's cost type. For bound diamonds it is the sum
    /// of plain and bound diamonds.
    /// </summary>
    protected int resourceNum;
    protected int curSelect;
    /// <summary>
    /// This is the row index of the current selection, or -1 when none is selected. RefreshMallList
    /// uses it to click the same position again after the rows are rebuilt.
    /// </summary>
    protected int whichOne = -1;
    /// <summary>
    /// Rows are keyed by their position among the listed cells, 0 to n-1, so indexing by i works
    /// like a list. Rows above the current count stay in the pool but are hidden.
    /// </summary>
    protected System.Collections.Generic.Dictionary<int, NormalMallItem> allItems = new System.Collections.Generic.Dictionary<int, NormalMallItem>();
    public UnityEngine.GameObject honor;
    public UnityEngine.GameObject emblem;
    public UnityEngine.GameObject onlyOne;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        // OnOpen requests this type, and RefreshMallList ignores refreshes for any other mall id.
        UpdataMallType(MallType.JACKPOT);
        if (refreshBtn != null)
        {
            UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
        }
    }

    //显示和设置honor
    private void ShowHonor()
    {
        ItemUI item = ItemUI.CreatNew(honor.transform, UnityEngine.Vector3.zero, UnityEngine.Vector3.one, true);
        EquipmentInfo equipInfo = new EquipmentInfo(13, EquipmentBelongTo.PREVIEW);
        // The preview icon is filled from a fixed item id and then shrunk to 0.6 on x and y.
        item.FillInfoUI(equipInfo, true);
        item.transform.localScale = new UnityEngine.Vector3(0.6f, 0.6f, 1f);
    }

    //显示和设置emblem
    private void ShowEmblem()
    {
        ItemUI item = ItemUI.CreatNew(emblem.transform, UnityEngine.Vector3.zero, UnityEngine.Vector3.one, true);
        EquipmentInfo equipInfo = new EquipmentInfo(18, EquipmentBelongTo.PREVIEW);
        item.FillInfoUI(equipInfo, true);
        item.transform.localScale = new UnityEngine.Vector3(0.6f, 0.6f, 1f);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (honor != null)
        {
            ShowHonor();
        }
        if (emblem != null)
        {
            ShowEmblem();
        }

        // Rows are not built here. RefreshMallList builds them when the mall manager raises
        // OnRefreshMallEvent for this mall id.
        GameCenter.mallMng.C2S_AskRefresh((ushort)MessageCode.MallRefreshList, (int)curWndType);
        scrollView.ResetPosition();
        // When the content is taller than the view, the drag amount is set to 0.03 horizontally
        // and 0.001 vertically, close to the start of the list.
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
        if (_bind)
        {
            // Each subscription here has a matching -= in the else branch, using the same method
            // group.
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshHonor;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshHonor;
        }
    }

    //切换商城
    public void UpdataMallType(MallType _type)
    {
        curWndType = _type;
        // With no selection stored, the next RefreshMallList clicks the first row.
        whichOne = -1;
        storeInfo = null;

        //人品币
        if (honorObj != null)
            honorObj.SetActive(curWndType == MallType.HORNORMALL);
        //数石
        if (jackpotObj != null)
            jackpotObj.SetActive(curWndType == MallType.JACKPOT);
    }

    //刷新商城列表
    private void RefreshMallList(int mallID)
    {
        if (mallID != (int)curWndType) return;

        //刷新人品币
        if (honorLabel != null)
        {
            honorLabel.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.CurHonor;
        }

        //刷新数石
        if (jackpotLabel != null)
        {
            jackpotLabel.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.CurEmblem;
        }

        //查询商城数据
        MallMngData mallMngData = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);

        StoreRef mallRef = ConfigMng.Instance.GetMallRef((int)curWndType);
        curMallRef = mallRef;
        // An offTimeList[0] of 0 hides the stop-sale notice. Otherwise the first four entries of
        // offTimeList replace #0# to #3# in the configured text.
        if (mallRef.offTimeList[0] == 0)
            stopSellLab.SetActive(false);
        else
        {
            stopSellLab.SetActive(true);
            TextReplaceConfigRef textReplace = ConfigMng.Instance.GetTextReplaceConfigRef((int)UIInfoMessage.StopSellTimes);
            if (textReplace != null)
                stopLeftTime.text = "[b][03f303]" + textReplace.textReplace.Replace("#0#", mallRef.offTimeList[0].ToString()).Replace("#1#", mallRef.offTimeList[1].ToString()).Replace("#2#", mallRef.offTimeList[2].ToString()).Replace("#3#", mallRef.offTimeList[3].ToString());
        }

        //刷新
        if (mallMngData.autoFreshTimes == 0 || curMallRef.refreshCostType == 0)
        {
            if (refreshObj != null) refreshObj.SetActive(false);
        }
        else
        {
            if (refreshObj != null) refreshObj.SetActive(true);
            if (nextRefreshTime != null) nextRefreshTime.text = "[b]" + GameCenter.mallMng.ToDateTime(mallMngData.autoFreshTimes);
        }

        // Every pooled row is hidden first, and the loop below shows only the rows it fills.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        int count = 0;
        for (int i = 0; i < mallMngData.mallCellDic.Count; i++)
        {
            StoreCellRef cellRef = ConfigMng.Instance.GetStoreCellRef((int)mallMngData.mallCellDic[i].config_id);
            // A cell with a nonzero prof that differs from the player's is skipped without using a
            // slot. Because of this, count indexes only listed rows and can end below
            // mallCellDic.Count.
            if (cellRef.prof != 0 && cellRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
            {
                continue;
            }
            // A row is created only when the pool has none at this index; otherwise the existing
            // row is refilled. SetBuy is passed as the click callback together with the row index.
            if (!allItems.ContainsKey(count))
            {
                NormalMallItem normalItem = NormalMallItem.CreateNew(mallMngData.mallCellDic[i], uiFather.transform);
                normalItem.SetData(mallMngData.mallCellDic[i], mallRef.discountLimit, count, SetBuy);
                allItems.Add(count, normalItem);
            }
            else
            {
                allItems[count].SetData(mallMngData.mallCellDic[i], mallRef.discountLimit, count, SetBuy);
            }
            allItems[count].gameObject.SetActive(true);
            count++;
        }

        if (uiFather != null)
        {
            uiFather.Reposition();
        }
        // With no selection, or one past the rows now listed, the first row is clicked; otherwise
        // the row at the previous index is reselected after the list changes.
        if (storeInfo == null || whichOne >= count)
        {
            // The stored index is compared with count, not allItems.Count, because hidden pooled
            // rows may remain at higher indexes.
            if (allItems.Count != 0)
                allItems[0].SendMessage("OnClick", allItems[0]);
        }
        else
        {
            allItems[whichOne].SendMessage("OnClick", allItems[whichOne]);
        }

    }

    //设置当前点中的物品进行购买
    private void SetBuy(st.net.NetBase.store_cell_info info, int _index)
    {
        // Both the sold-out and the unlimited label are hidden here, and RefreshBuyNum turns on
        // whichever applies.
        noLimitLab.gameObject.SetActive(false);
        allSoldLab.gameObject.SetActive(false);

        storeInfo = info;
        // Clicking the same index again keeps buyNum, so a list refresh keeps the chosen amount.
        // RefreshBuyNum then caps it.
        if (whichOne != _index)
        {
            buyNum = 1;
        }
        whichOne = _index;
        if (storeInfo != null)
        {
            storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
            EquipmentInfo equipInfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
            EquipmentInfo costItem = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            nameLab.text = "[b]" + equipInfo.ItemStrColor + equipInfo.ItemName;
            // Literal backslash-n sequences in the description become real line breaks.
            string resultDes = equipInfo.Description.Replace("\\n", "\r\n");
            itemDesLab.text = "[b]" + resultDes;

            if (qualityLab != null)
            {
                // For ARMOR and NONE families, the profession name comes first. It is shown in the
                // item colour when it matches the current player's profession and in red
                // otherwise.
                if (equipInfo.Family == EquipmentFamily.ARMOR || equipInfo.Family == EquipmentFamily.NONE)
                {
                    //已经拥有该职业且品级
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    if (equipInfo.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        sb.Append(equipInfo.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(equipInfo.NeedProf).name).Append(equipInfo.QualityName).Append(equipInfo.FamilyName);
                    }
                    else
                    {
                        sb.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(equipInfo.NeedProf).name).Append(equipInfo.QualityName).Append(equipInfo.FamilyName);
                    }
                    qualityLab.text = "[b]" + sb.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + equipInfo.QualityName + equipInfo.FamilyName;
                }
            }
            buyTypeSpr.spriteName = costItem.IconName;
            int oriPrize = storeRef.costNum;
            // The discounted price is costNum times discountRate times the mall's discountLimit,
            // divided by 10000 in integer math. For example, 200, 80 and 100 give 1600000 / 10000
            // = 160. When the result equals costNum, the original-price icon is hidden.
            int disPrize = storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000;
            if (oriPrize == disPrize)
            {
                oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                if (oriPriceLab != null)
                {
                    oriPriceLab.text = "[b]" + (oriPrize);
                }
                if (oricostIcon != null)
                {
                    oricostIcon.gameObject.SetActive(true);
                    oricostIcon.spriteName = costItem.IconName;
                }
            }
            if (discountLab != null)
            {
                discountLab.text = "[b]" + (disPrize);
            }
            if (discountIcon != null)
            {
                discountIcon.spriteName = costItem.IconName;
            }
            // The confirm icon is created once and refilled on later selections.
            if (confirmItem == null)
            {
                confirmItem = ItemUI.CreatNew(itemFather, 1, null);
            }
            buyNumLab.text = "[b]" + buyNum.ToString();
            // The total truncates the unit price before multiplying by buyNum. For example, a unit
            // price of 160 and an amount of 3 gives 480.
            totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
            confirmItem.FillInfo(equipInfo);

            RefreshBuyNum();

            // The confirm handler is assigned, not added, so repeated selections never stack
            // handlers.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }

    //刷新购买数量
    private void RefreshBuyNum()
    {
        // For rows not marked Only, buyLimits 0 shows the unlimited label. Otherwise the remaining
        // count is shown, or the sold-out label when nothing remains.
        if (storeRef.Only == false)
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
                if ((storeRef.buyLimits - storeInfo.buy_num) == 0)
                {
                    label.gameObject.SetActive(false);
                    allSoldLab.gameObject.SetActive(true);
                }
                else
                {
                    timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num).ToString();
                    // buyNum is capped at the remaining count. For example, a limit of 5 with 3
                    // bought lowers a chosen amount of 4 to 2.
                    buyNum = ((storeRef.buyLimits - storeInfo.buy_num) < buyNum) ? (int)(storeRef.buyLimits - storeInfo.buy_num) : buyNum;
                    buyNumLab.text = "[b]" + (buyNum.ToString());
                    totalPrizeLab.text = "[b]" + ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString());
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

        // Bound-diamond prices count both diamond kinds held.
        if (storeRef.costType == (int)MallInfo.BINDDIAMOND)
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID((int)MallInfo.DIAMOND) + GameCenter.inventoryMng.GetNumberByID((int)MallInfo.BINDDIAMOND);
        }
        else
        {
            resourceNum = GameCenter.inventoryMng.GetNumberByID(storeRef.costType);
        }
        if (storeRef.buyLimits == 0)
        {
            // With no limit, maxNum is held currency over the discounted unit price, floored. For
            // example, 500 held at a unit price of 160 gives floor(3.125) = 3.
            maxNum = UnityEngine.Mathf.FloorToInt((float)resourceNum / ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000)));
        }
        else
        {
            // With a limit, maxNum is the remaining count, whatever the currency held; SureBuy
            // checks the currency separately.
            maxNum = storeRef.buyLimits - (int)storeInfo.buy_num;
        }

    }

    private void SureBuy(UnityEngine.GameObject go)
    {
        bool canBuy = false;
        if (storeRef != null)
        {
            EquipmentInfo costItem = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            // A limited item with none left posts the sold-out message and stops before any other
            // check.
            if (maxNum == 0 && storeRef.buyLimits != 0)
            {
                GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.SellOut, new MessageST.MessDel((object[] args) =>
                {
                    return;
                }));
                return;
            }
            // Too little currency for one unit or for the whole amount, or an amount above the
            // maximum, stops the buy; cost types 2 and 5 offer a jump to the recharge window.
            if (UnityEngine.Mathf.FloorToInt(resourceNum / ((storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000))) == 0 || buyNum > maxNum ||
                storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum > resourceNum)
            {
                if (storeRef.costType == (int)MallInfo.DIAMOND || storeRef.costType == (int)MallInfo.BINDDIAMOND)
                {
                    GameCenter.messageMng.AddClientMsg(137, new MessageST.MessDel((object[] args) =>
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, GUIType.NONE);
                        return;
                    }));
                    return;
                }
                else
                {
                    // Other cost types only post a message naming the cost item; they offer no
                    // window switch.
                    GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[] { costItem.ItemName });
                }
                return;
            }
            // VIP and MILITARY rights compare authorityLevel with the player's level and post a
            // message when the required level is higher. An authority type not listed here leaves
            // canBuy false.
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
                        canBuy = true;
                    break;
                case AuthorityType.MILITARY:
                    if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv)
                    {
                        GameCenter.messageMng.AddClientMsg(206);
                    }
                    else
                        canBuy = true;
                    break;
            }
            if (canBuy)
            {
                int emptyCount = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
                EquipmentInfo equipInfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
                // Bag slots needed are the amount over the stack size rounded up, e.g. 25 at stack
                // 10 needs 3; this blocks when the bag is already full or they exceed the free ones.
                int needNum = UnityEngine.Mathf.CeilToInt((float)buyNum / equipInfo.StackMaxCount);
                if (GameCenter.inventoryMng.IsBagFull || needNum > emptyCount)
                {
                    GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.BagFull);
                    return;
                }
                // The confirm text shows the total label and the cost name. The buy request is
                // sent only from the confirm callback, and it reads the mall type, cell id and
                // buyNum as they are when the callback runs.
                GameCenter.messageMng.AddClientMsg(469, new string[]{ totalPrizeLab.text,storeRef.costName},new MessageST.MessDel((object[] args)=>
                {
                    GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                }),new MessageST.MessDel((object[] args)=>
                {
                    return;
                }));
            }
        }
    }

    //刷新
    private void ClickRefresh(UnityEngine.GameObject go)
    {
        // Manual refresh is checked against diamonds held. With too few, the message offers a
        // switch to the recharge window; otherwise the player confirms the cost before the
        // request.
        if (curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
        {
            GameCenter.messageMng.AddClientMsg(137, new MessageST.MessDel((object[] args) =>
            {
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, GUIType.NONE);
                return;
            }));
            return;
        }
        GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.Refresh, new string[] { curMallRef.refrshCost.ToString() }, new MessageST.MessDel((object[] args) =>
        {
            GameCenter.mallMng.C2S_AskRefresh((ushort)MessageCode.MallManuelRefresh, (int)curWndType);
        }), new MessageST.MessDel((object[] args) =>
        {
            return;
        }));
    }

    //增加Num
    public void AddBuyNum()
    {
        // Below maxNum, the amount steps by 10 once it is at least 10 and 10 more still fit, and
        // by 1 otherwise. For example, with a maximum of 25, 10 goes to 20, then 21 and on to 25.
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
            // At or above the maximum, the amount is set to maxNum, or to 1 when maxNum is 0, and
            // a message is posted.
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
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
    }

    //减少Num
    public void ReduceBuyNum()
    {
        // The amount never goes below 1 through this method.
        if (buyNum <= 1)
        {
            return;
        }
        buyNum--;
        buyNumLab.text = "[b]" + buyNum.ToString();
        totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
    }

    //刷新Honor
    private void RefreshHonor(ActorBaseTag _tag, int _value, bool _state)
    {
        // Only honor and emblem updates change labels, and each writes its own label from the
        // passed value.
        if (_tag != ActorBaseTag.Hornor && _tag != ActorBaseTag.Emblem)
        {
            return;
        }
        //人品币
        if (honorLabel != null && _tag == ActorBaseTag.Hornor)
        {
            honorLabel.text = "[b]" + _value;
        }

        //神石
        if (jackpotLabel != null && _tag == ActorBaseTag.Emblem)
        {
            jackpotLabel.text = "[b]" + _value;
        }
    }
}
