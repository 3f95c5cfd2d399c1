/*
 * Runs the guild shop window: a list of NormalMallItem rows for MallType.GUILDMALL and a detail
 * pane for the chosen cell. Opening asks mallMng for a list refresh. The reply arrives through
 * OnRefreshMallEvent into RefreshMallList, which rebuilds the rows, hands SetBuy to each and
 * re-clicks one. SetBuy stores the chosen cell in storeInfo, storeRef and whichOne, fills the pane
 * and calls RefreshBuyNum, which sets maxNum and resourceNum. AddBuyNum, ReduceBuyNum and SureBuy
 * read that shared state, so a cell must have been selected before they run.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildMallWnd : GUIBase
{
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
    public GameObject refreshObj;
    public UILabel nextRefreshTime;
    public GameObject stopSellLab;
    public UILabel stopLeftTime;
    public UIScrollView scrollView;
    public UILabel timesLab;
    public GameObject label;
    public UILabel allSoldLab;
    public UILabel noLimitLab;
    public UILabel moneyNum;
    public GameObject closeBtn;

    protected ItemUI confirmItem;

    /// <summary>
    /// Server data for the selected cell; it is null until the first selection, which
    /// RefreshMallList uses to tell the first refresh from later ones.
    /// </summary>
    protected st.net.NetBase.store_cell_info storeInfo;
    protected StoreCellRef storeRef;
    protected StoreRef curMallRef;

    /// <summary>
    /// Most units the player may buy of the selected cell, set by RefreshBuyNum from the remaining
    /// purchase limit or, with no limit, from what resourceNum affords.
    /// </summary>
    protected int maxNum;
    /// <summary>
    /// Amount of the cost currency held, set by RefreshBuyNum; for bound diamond it is the sum of
    /// diamond and bound diamond.
    /// </summary>
    protected int resourceNum;

    protected int curSelect;
    



    protected MallType curWndType =MallType.GUILDMALL;

    /// <summary>
    /// Quantity shown in the pane; it starts at 1, goes back to 1 when another row is chosen, and
    /// is cut to the remaining limit.
    /// </summary>
    protected int buyNum =1;
    /// <summary>
    /// Index of the selected row; -1 means none, so the first SetBuy always resets buyNum.
    /// </summary>
    protected int whichOne=-1;

    /// <summary>
    /// Rows keyed by position in data.mallCellDic; keys are added in order from 0, so they always
    /// run 0 to Count-1.
    /// </summary>
    protected Dictionary<int,NormalMallItem> allItems=new Dictionary<int,NormalMallItem>();


    public GameObject exploit;
    public GameObject onlyOne;

    public GameObject[] beanSprBg=new GameObject[5];
    public GameObject[] beanSpr=new GameObject[5];
    void Awake()
    {


        if (refreshBtn != null)
        {
            UIEventListener.Get(refreshBtn.gameObject).onClick = ClickRefresh;
        }
       
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        mutualExclusion = true;
    }
    public void ShowExploit()
    {
        // Builds a preview icon of item 20 under exploit at 0.6 scale; each call adds a new icon.
        ItemUI exploitItem = ItemUI.CreatNew(exploit.transform, Vector3.zero, Vector3.one, true);
        EquipmentInfo info = new EquipmentInfo(20, EquipmentBelongTo.PREVIEW);
        exploitItem.FillInfoUI(info, true);
        exploitItem.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
    }


    protected override void OnOpen()
    {
        base.OnOpen();

        if (exploit != null)
        {
            

            ShowExploit();
        }
        // The list arrives later through OnRefreshMallEvent, so the pane stays empty until
        // RefreshMallList runs.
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
            // Any base attribute change rereads the money label through RefProp.
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefProp;

        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefProp;
        }
    }

    void RefreshMallList(int mallID)
    {
        

        // mallMng raises one event for every mall type, so lists for other malls are ignored here.
        if (mallID != (int)curWndType)
        {
            return;
        }

        
        
        
        MallMngData data=GameCenter.mallMng.GetMallDicByMallId((int)curWndType);
        
        curMallRef = ConfigMng.Instance.GetMallRef((int)curWndType);
   
        // Shows how many of curMallRef.mianRes the inventory holds.
        moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
        // A zero first entry in offTimeList hides the stop-sale notice; otherwise its first four
        // entries fill the #0# to #3# slots of the text template.
        if (curMallRef.offTimeList[0] == 0)
        {
            stopSellLab.SetActive(false);
        }
        else
        {
            stopSellLab.SetActive(true);
            TextReplaceConfigRef textConfig = ConfigMng.Instance.GetTextReplaceConfigRef((int)UIInfoMessage.StopSellTimes);
            if (textConfig != null)
            {
                stopLeftTime.text = "[b][03f303]" + textConfig.textReplace.Replace("#0#", curMallRef.offTimeList[0].ToString()).Replace("#1#", curMallRef.offTimeList[1].ToString()).Replace("#2#", curMallRef.offTimeList[2].ToString()).Replace("#3#", curMallRef.offTimeList[3].ToString());
            }

        }

        // A zero autoFreshTimes hides the refresh block; otherwise mallMng.ToDateTime formats it
        // for the next-refresh label.
        if (data.autoFreshTimes == 0)
        {
            if (refreshObj != null)
            {
                refreshObj.SetActive(false);
            }

        }
        else
        {
            if (refreshObj != null)
            {
                refreshObj.SetActive(true);
            }

            if (nextRefreshTime != null)
            {
                nextRefreshTime.text = "[b]" + GameCenter.mallMng.ToDateTime(data.autoFreshTimes);
            }
        }


       

   
        // Hides every row; the loop below switches one back on per cell, so rows past a shorter
        // list stay hidden.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
       
       
            
 


        
        // index rises once per iteration and so always equals i; after the loop it equals the
        // number of cells, which the reselection test compares whichOne against.
        int index = 0;
        for (int i = 0; i < data.mallCellDic.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                NormalMallItem item = NormalMallItem.CreateNew(data.mallCellDic[i], uiFather.transform);
                // Each row gets the mall-wide discountLimit, its position and SetBuy as its
                // selection callback.
                item.SetData(data.mallCellDic[i], curMallRef.discountLimit, index, SetBuy);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetData(data.mallCellDic[i], curMallRef.discountLimit, index, SetBuy);
            }

            allItems[i].gameObject.SetActive(true);
            index++;
        }
     
        

        if (uiFather != null)
        {
            uiFather.Reposition();
        }
        // The first refresh selects row 0 by simulating its click, as does one that lists fewer
        // rows than the one chosen; later refreshes reselect the row chosen before, keeping the
        // detail pane in step with new data.
        if (storeInfo == null || whichOne >= index)
        {
            if (allItems.Count != 0)
            {

                // Unity's SendMessage calls OnClick on the row's components, passing the row as
                // the argument.
                allItems[0].SendMessage("OnClick", allItems[0]);
            }
        
        }
        else
        {

            allItems[whichOne].SendMessage("OnClick", allItems[whichOne]);
        }
    }
    /// <summary>
    /// Handles a row's selection. Choosing the same row again, as a list refresh does, keeps
    /// buyNum; choosing another resets it to 1. A null info only clears the sold-out and no-limit
    /// labels and records the index.
    /// </summary>
    void SetBuy(st.net.NetBase.store_cell_info info,int _index)
    {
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



            EquipmentInfo iteminfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
            EquipmentInfo costInfo = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
            nameLab.text = "[b]"+iteminfo.ItemStrColor + iteminfo.ItemName;
            // Turns literal backslash-n sequences in the description into real line breaks.
            string des = iteminfo.Description.Replace("\\n", "\r\n");
          itemDesLab.text = "[b]" + des;
            if (qualityLab != null)
            {
                // Armour and items with no family also show the profession that can use them: in
                // the item colour when it matches the player's profession, and in [FF0000]
                // otherwise.
                if (iteminfo.Family == EquipmentFamily.ARMOR || iteminfo.Family == EquipmentFamily.NONE)
                {
                    System.Text.StringBuilder _sb = new System.Text.StringBuilder();
                    if (iteminfo.NeedProf == GameCenter.curMainPlayer.Prof)
                    {
                        _sb.Append(iteminfo.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(iteminfo.NeedProf).name).Append(iteminfo.QualityName).Append(iteminfo.FamilyName);
                       
                    }
                    else
                    {
                        _sb.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(iteminfo.NeedProf).name).Append(iteminfo.QualityName).Append(iteminfo.FamilyName);
                    }
                    qualityLab.text ="[b]"+ _sb.ToString();
                }
                else
                {
                    qualityLab.text = "[b]" + iteminfo.QualityName + iteminfo.FamilyName;
                }
            }
            buyTypeSpr.spriteName = costInfo.IconName;

            int oriCost = storeRef.costNum;
            // Integer math that truncates: costNum 200, discountRate 80 and discountLimit 100 give
            // 200*80*100/10000 = 160. When the result equals costNum, the original-price icon is
            // hidden.
            int nowCost = storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000;
            if (oriCost == nowCost)
            {
                oricostIcon.gameObject.SetActive(false);
            }
            else
            {
                if (oriPriceLab != null)
                {
                    
                    oriPriceLab.text = "[b]" + oriCost;
                }

                if (oricostIcon != null)
                {
                    oricostIcon.gameObject.SetActive(true);
                    oricostIcon.spriteName = costInfo.IconName;
                }
            }
           

            if (discountLab != null)
            {
                discountLab.text = "[b]" + nowCost;
            }

            if (discountIcon != null)
            {
                discountIcon.spriteName = costInfo.IconName;


            }

            // The preview icon is created once and refilled on later selections.
            if (confirmItem == null)
            {
                confirmItem = ItemUI.CreatNew(itemFather, 1, null);
            }
            buyNumLab.text = "[b]" + buyNum.ToString();
            // Total is unit price times buyNum, e.g. 160 * 3 = 480; RefreshBuyNum below may lower
            // buyNum and rewrite this label.
            totalPrizeLab.text = "[b]" + storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum;
            confirmItem.FillInfo(iteminfo);
       
          
            RefreshBuyNum();
            // Reassigned on each selection, replacing the earlier handler.
            UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
        }
    }
    /// <summary>
    /// Sets the limit labels and maxNum for the selected cell. With buyLimits 0 the no-limit label
    /// shows. Otherwise the remaining count buyLimits - buy_num shows, or the all-sold label when
    /// it is 0, and buyNum is cut to it: limit 5 with 3 bought caps buyNum at 2.
    /// </summary>
    void RefreshBuyNum()
    {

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


                if ((storeRef.buyLimits - storeInfo.buy_num) == 0)
                {
                    label.gameObject.SetActive(false);
                    allSoldLab.gameObject.SetActive(true);
                }
                else
                {
                    timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num).ToString();

                    buyNum = (storeRef.buyLimits - storeInfo.buy_num) < buyNum ? (int)(storeRef.buyLimits - storeInfo.buy_num) : buyNum;
                    buyNumLab.text = "[b]" + buyNum;
                    totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
                }


            }


        }
        else
        {
            // Cells flagged Only show onlyOne and hide both limit labels, and only when onlyOne is
            // assigned.
            if (onlyOne != null)
            {
                onlyOne.SetActive(true);
                label.gameObject.SetActive(false);

                noLimitLab.gameObject.SetActive(false);
            }
         
       
        }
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
            // With no limit, maxNum is how many whole units resourceNum affords: 500 held at a
            // unit price of 160 gives floor(3.125) = 3.
            maxNum = Mathf.FloorToInt((float)resourceNum / (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000));
        }
        else
        {
            // With a limit, maxNum is the remaining count whatever the player's funds.
            maxNum = storeRef.buyLimits - (int)storeInfo.buy_num;
        }
        
        
            

     
        
    }

    /// <summary>
    /// Checks run in order and the first failure shows a message and stops. The order is: sold out
    /// (a limit set and maxNum 0), buyNum above maxNum, funds for one unit or for the total, then
    /// VIP or military level for gated cells. An authority type outside the three cases leaves
    /// isAllow false, so nothing happens.
    /// </summary>
    void SureBuy(GameObject go)
    {
        bool isAllow = false;
        if (storeRef != null)
        {
            EquipmentInfo costItemInfo = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);

            if (maxNum == 0&&storeRef.buyLimits!=0)
            {
                GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.SellOut, delegate (object[] param) { return; });
                return;
            }

            if (buyNum>maxNum)
            {
                GameCenter.messageMng.AddClientMsg(271);
                return;
            }

            // Affordability is checked for one unit and for the full buyNum.
            if (Mathf.FloorToInt(resourceNum /(storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000)) == 0 ||
                storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum > resourceNum)
            {
                GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[1] { costItemInfo.ItemName });

            }
            else
            {
                switch (storeRef.authorityType)
                {
                    case AuthorityType.NO:

                        isAllow = true;
                        break;
                    case AuthorityType.VIP:
                        if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
                        {
                            GameCenter.messageMng.AddClientMsg(205);

                        }
                        else
                        {
                            isAllow = true;
                        }
                        break;
                    case AuthorityType.MILITARY:
                        if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv)
                        {
                            GameCenter.messageMng.AddClientMsg(206);
                        }
                        else
                        {
                            isAllow = true;
                        }
                        break;
                }
            }
            if (isAllow)
            {
                int emptyCount = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
                EquipmentInfo itemInfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
                // Slots needed round up by stack size, e.g. 25 items stacking 10 need 3 slots; the
                // check stops the buy when the bag is reported full or they exceed the free ones.
                int needCount = Mathf.CeilToInt((float)buyNum / itemInfo.StackMaxCount);
                if (GameCenter.inventoryMng.IsBagFull || needCount > emptyCount)
                {
                    GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.BagFull);
                    return;
                }
                // The confirmation shows totalPrizeLab's text and the cost name. Only on confirm
                // is the buy sent, and RefreshBuyNum then recomputes from the storeInfo already
                // held.
                GameCenter.messageMng.AddClientMsg(469, new string[2] { totalPrizeLab.text, storeRef.costName }, delegate (object[] param)
                {
                    GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
                    RefreshBuyNum();
                }, delegate (object[] param) { return; });
                
            }
        }
    }

    void ClickRefresh(GameObject go)
    {


        // The confirmation shows refrshCost; the diamond count is checked only after the player
        // accepts, and a shortfall shows NeedMoreMoney instead of sending the request.
        GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.Refresh, new string[1] {curMallRef.refrshCost.ToString()},delegate(object[] param)
        {
            if (curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
            {
               GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[1] { new EquipmentInfo((int)MallInfo.DIAMOND, EquipmentBelongTo.PREVIEW).ItemName });

            }
            else
            {
                GameCenter.mallMng.C2S_AskRefresh((ushort)MessageCode.MallManuelRefresh, (int)curWndType);
            }
        },delegate(object[] param) { return; });
    
    }


    void CloseWnd(GameObject _obj)
    {
        // Releases the shop and then switches to GUILDMAIN on its GUILDEDAILY sub-view.
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDSTROE);

        GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDEDAILY, GUIType.NONE);
    }

    /// <summary>
    /// The parameters are ignored; every base update rereads the money count.
    /// </summary>
    public void RefProp(ActorBaseTag _tag, int _i, bool _a)
    {

        MoneyNumChange();
    }

    void MoneyNumChange()
    {
        // curMallRef stays null until the first RefreshMallList, so updates before then are
        // skipped.
        if (curMallRef != null)
        {
            moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
        
        }
    }

    private void OpenAdventureWnd()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.NONE);
    }


    /// <summary>
    /// Steps by 1 below 10 and by 10 once buyNum is 10 or more and the step fits: with maxNum 25 it
    /// goes 9 to 10, then 20, then 21. At or above maxNum it clamps to maxNum, or to 1 when maxNum
    /// is 0, and shows the CannotMore message.
    /// </summary>
    public void AddBuyNum()
    {


        if (buyNum <maxNum)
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
  
        buyNumLab.text ="[b]"+ buyNum.ToString();
        totalPrizeLab.text ="[b]"+ (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
    }

    /// <summary>
    /// Never goes below 1; at 1 the labels are left unchanged.
    /// </summary>
    public void ReduceBuyNum()
    {
        if (buyNum > 1)
        {
            buyNum--;
            buyNumLab.text = "[b]" + buyNum.ToString();
            totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum).ToString();
        }
    }
}
