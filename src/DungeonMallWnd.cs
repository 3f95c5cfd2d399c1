/*
 * Runs the dungeon shop window. Opening it asks the mall manager for this mall's list, and
 * RefreshMallList rebuilds the rows when the refresh event names this mall. Selecting a row runs
 * SetBuy, which fills the detail panel. RefreshBuyNum then works out the balance, the remaining
 * purchase limit and maxNum. AddBuyNum and ReduceBuyNum keep the quantity within that maximum, and
 * SureBuy checks money, limits, authority and bag space before asking for confirmation and sending
 * the purchase. Prices depend on curMallRef, which RefreshMallList sets, so a row should be
 * selected only after a list refresh has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class DungeonMallWnd : GUIBase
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

	public GameObject[] beanSprBg = new GameObject[5];

	public GameObject[] beanSpr = new GameObject[5];

	public UILabel allSoldLab;

	public UILabel noLimitLab;

	public UILabel moneyNum;

	public GameObject closeBtn;

	protected MallType curWndType = MallType.DUNGEONMALL;

	/// <summary>
	/// Quantity chosen for the selected row. SetBuy resets it to 1 only when a different row is
	/// picked.
	/// </summary>
	protected int buyNum = 1;

	/// <summary>
	/// Position of the selected row in the list, or -1 before any selection. RefreshMallList uses
	/// it to pick the row again after a refresh.
	/// </summary>
	protected int whichOne = -1;

	protected ItemUI confirmItem;

	protected st.net.NetBase.store_cell_info storeInfo;

	protected StoreCellRef storeRef;

	protected StoreRef curMallRef;

	/// <summary>
	/// Largest quantity allowed. It is the remaining purchase limit when the item has one, and
	/// otherwise how many units the balance covers.
	/// </summary>
	protected int maxNum;

	protected int resourceNum;

	/// <summary>
	/// Rows keyed by their position in mallCellDic, so key 0 is the first row. Rows are reused
	/// across refreshes instead of being destroyed.
	/// </summary>
	protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();

	protected int curSelect;

	public GameObject coin;

	public GameObject onlyOne;

	private void Awake()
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

	private void ShowCoin()
	{
		ItemUI coinItem = ItemUI.CreatNew(coin.transform, Vector3.zero, Vector3.one, true);
		// Builds a preview of a fixed item id and shows it scaled to 60% under the coin object.
		EquipmentInfo info = new EquipmentInfo(5980, EquipmentBelongTo.PREVIEW);
		coinItem.FillInfoUI(info, true);
		coinItem.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		if (coin != null)
		{
			ShowCoin();
		}
		// Asks for this mall's list. The reply is handled by RefreshMallList through the
		// subscription made in HandEvent.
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
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefProp;
		}
		else
		{
			GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
			GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefProp;
		}
	}

	private void RefreshMallList(int mallID)
	{
		// The event fires for every mall type, so other malls' refreshes are ignored here.
		if (mallID != (int)curWndType)
		{
			return;
		}
		MallMngData mallData = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);
		StoreRef mallRef = ConfigMng.Instance.GetMallRef((int)curWndType);
		curMallRef = mallRef;
		moneyNum.text = GameCenter.inventoryMng.GetNumberByType(curMallRef.mianRes).ToString();
		// A zero first entry hides the stop-selling notice. Otherwise the first four entries of
		// offTimeList fill the #0# to #3# placeholders of the configured text.
		if (mallRef.offTimeList[0] == 0)
		{
			stopSellLab.SetActive(false);
		}
		else
		{
			stopSellLab.SetActive(true);
			TextReplaceConfigRef textReplaceConfigRef = ConfigMng.Instance.GetTextReplaceConfigRef((int)UIInfoMessage.StopSellTimes);
			if (textReplaceConfigRef != null)
			{
				stopLeftTime.text = "[b][03f303]" + textReplaceConfigRef.textReplace.Replace("#0#", mallRef.offTimeList[0].ToString()).Replace("#1#", mallRef.offTimeList[1].ToString()).Replace("#2#", mallRef.offTimeList[2].ToString()).Replace("#3#", mallRef.offTimeList[3].ToString());
			}
		}
		// A zero auto-refresh time hides the refresh area. Any other value is formatted by the
		// mall manager's ToDateTime.
		if (mallData.autoFreshTimes == 0)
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
				nextRefreshTime.text = "[b]" + GameCenter.mallMng.ToDateTime(mallData.autoFreshTimes);
			}
		}
		// Every row is hidden first, so rows beyond the current cell count stay hidden after the
		// list shrinks.
		for (int i = 0; i < allItems.Count; i++)
		{
			if (allItems[i] != null)
			{
				allItems[i].gameObject.SetActive(false);
			}
		}
		int index = 0;
		for (int j = 0; j < mallData.mallCellDic.Count; j++)
		{
			if (!allItems.ContainsKey(j))
			{
				NormalMallItem normalMallItem = NormalMallItem.CreateNew(mallData.mallCellDic[j], uiFather.transform);
				// Each row gets the mall-wide discountLimit, its display index and SetBuy as its
				// selection callback.
				normalMallItem.SetData(mallData.mallCellDic[j], mallRef.discountLimit, index, SetBuy);
				allItems.Add(j, normalMallItem);
			}
			else
			{
				allItems[j].SetData(mallData.mallCellDic[j], mallRef.discountLimit, index, SetBuy);
			}
			allItems[j].gameObject.SetActive(true);
			index++;
		}
		if (uiFather != null)
		{
			uiFather.Reposition();
		}
		// With no prior selection, or one past the rows now listed, the first row is clicked.
		// Otherwise the previously chosen index is clicked again so the detail panel keeps its
		// item after a refresh.
		if (storeInfo == null || whichOne >= index)
		{
			if (allItems.Count != 0)
			{
				allItems[0].SendMessage("OnClick", allItems[0]);
			}
		}
		else
		{
			allItems[whichOne].SendMessage("OnClick", allItems[whichOne]);
		}
	}

	private void SetBuy(st.net.NetBase.store_cell_info info, int _index)
	{
		noLimitLab.gameObject.SetActive(false);
		allSoldLab.gameObject.SetActive(false);
		storeInfo = info;
		// Choosing the same row again, as the post-refresh re-click does, keeps the quantity the
		// player had set.
		if (whichOne != _index)
		{
			buyNum = 1;
		}
		whichOne = _index;
		if (storeInfo != null)
		{
			storeRef = ConfigMng.Instance.GetStoreCellRef((int)info.config_id);
			EquipmentInfo equipmentInfo = new EquipmentInfo(storeRef.itemId, EquipmentBelongTo.PREVIEW);
			EquipmentInfo costItem = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
			nameLab.text = "[b]" + equipmentInfo.ItemStrColor + equipmentInfo.ItemName;
			// Literal backslash-n sequences in the description text become real line breaks.
			string des = equipmentInfo.Description.Replace("\\n", "\r\n");
			itemDesLab.text = "[b]" + des;
			if (qualityLab != null)
			{
				// Armour and no-family items show the required profession name. It uses the item's
				// colour when it matches the player's profession and red when it does not.
				if (equipmentInfo.Family == EquipmentFamily.ARMOR || equipmentInfo.Family == EquipmentFamily.NULL)
				{
					StringBuilder stringBuilder = new StringBuilder();
					if (equipmentInfo.NeedProf == GameCenter.curMainPlayer.Prof)
					{
						stringBuilder.Append(equipmentInfo.ItemStrColor).Append(ConfigMng.Instance.GetPlayerConfig(equipmentInfo.NeedProf).name).Append(equipmentInfo.QualityName)
							.Append(equipmentInfo.FamilyName);
					}
					else
					{
						stringBuilder.Append("[FF0000]").Append(ConfigMng.Instance.GetPlayerConfig(equipmentInfo.NeedProf).name).Append(equipmentInfo.QualityName)
							.Append(equipmentInfo.FamilyName);
					}
					qualityLab.text = "[b]" + stringBuilder.ToString();
				}
				else
				{
					qualityLab.text = "[b]" + equipmentInfo.QualityName + equipmentInfo.FamilyName;
				}
			}
			buyTypeSpr.spriteName = costItem.IconName;
			int oriPrice = storeRef.costNum;
			// Unit price after both discounts, with truncating integer division. Example: costNum
			// 15, discountRate 90, discountLimit 100 gives 135000 / 10000 = 13.
			int discountPrice = storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000;
			// When the discounts leave the price unchanged, the original-price icon is hidden. The
			// original-price label is only filled when they differ.
			if (oriPrice == discountPrice)
			{
				oricostIcon.gameObject.SetActive(false);
			}
			else
			{
				if (oriPriceLab != null)
				{
					oriPriceLab.text = "[b]" + oriPrice;
				}
				if (oricostIcon != null)
				{
					oricostIcon.gameObject.SetActive(true);
					oricostIcon.spriteName = costItem.IconName;
				}
			}
			if (discountLab != null)
			{
				discountLab.text = "[b]" + discountPrice;
			}
			if (discountIcon != null)
			{
				discountIcon.spriteName = costItem.IconName;
			}
			if (confirmItem == null)
			{
				// The preview item slot is created once and refilled for each selection.
				confirmItem = ItemUI.CreatNew(itemFather, 1, null);
			}
			buyNumLab.text = "[b]" + buyNum.ToString();
			totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum);
			confirmItem.FillInfo(equipmentInfo);
			RefreshBuyNum();
			// The confirm button handler is set each time a row is selected.
			UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
		}
	}

	private void RefreshBuyNum()
	{
		// Only-one items show the onlyOne marker and hide both the limit and no-limit labels.
		// Other items show either the no-limit label (limit 0), the sold-out label, or the
		// remaining count.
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
				if (storeRef.buyLimits - storeInfo.buy_num == 0)
				{
					label.gameObject.SetActive(false);
					allSoldLab.gameObject.SetActive(true);
				}
				else
				{
					timesLab.text = "[b][ff1323]" + (storeRef.buyLimits - storeInfo.buy_num);
					// Clamps the quantity to what is left. Example: buyLimits 5 and buy_num 3
					// leave 2, so a buyNum of 4 becomes 2.
					buyNum = ((storeRef.buyLimits - storeInfo.buy_num < buyNum) ? ((int)(storeRef.buyLimits - storeInfo.buy_num)) : buyNum);
					buyNumLab.text = "[b]" + buyNum.ToString();
					totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum);
				}
			}
		}
		else if (onlyOne != null)
		{
			onlyOne.SetActive(true);
			label.gameObject.SetActive(false);
			noLimitLab.gameObject.SetActive(false);
		}
		// Bound-diamond prices can be paid from diamonds and bound diamonds together, so both
		// counts are added.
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
			// Without a purchase limit, the cap is how many units the balance covers. Example: 100
			// left at unit price 13 gives floor(7.69) = 7.
			maxNum = Mathf.FloorToInt((float)resourceNum / (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000));
		}
		else
		{
			maxNum = storeRef.buyLimits - (int)storeInfo.buy_num;
		}
	}

	private void SureBuy(GameObject go)
	{
		bool canBuy = false;
		if (storeRef != null)
		{
			EquipmentInfo costItem = new EquipmentInfo(storeRef.costType, EquipmentBelongTo.PREVIEW);
			// A limited item with nothing left is reported as sold out before any money check.
			if (maxNum == 0 && storeRef.buyLimits != 0)
			{
				GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.SellOut);
				return;
			}
			// The integer division happens before the cast, so this is zero whenever the balance
			// is below one unit price. A zero unit price would throw here. The total for buyNum
			// must be affordable too.
			if (Mathf.FloorToInt((float)(resourceNum / (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000))) == 0 || buyNum > maxNum ||
				storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum > resourceNum)
			{
				GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[1] { costItem.ItemName });
				return;
			}
			// NO needs nothing, and VIP and MILITARY need the player's level to reach
			// authorityLevel. Any other authority type leaves canBuy false, so nothing happens.
			switch (storeRef.authorityType)
			{
			case AuthorityType.NO:
				canBuy = true;
				break;
			case AuthorityType.VIP:
				if (storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel)
				{
					GameCenter.messageMng.AddClientMsg(205);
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
				// Bag slots needed, rounded up per stack. Example: buying 25 of an item that
				// stacks to 10 needs 3 free slots.
				int needCount = Mathf.CeilToInt((float)buyNum / itemInfo.StackMaxCount);
				// Blocks the purchase when the bag reports full or the needed stacks exceed the
				// free slots.
				if (GameCenter.inventoryMng.IsBagFull || needCount > emptyCount)
				{
					GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.BagFull);
				}
				else
				{
					// The confirmation message shows the total price label text and the cost
					// currency name. Only accepting it sends the purchase.
					GameCenter.messageMng.AddClientMsg(469, new string[2]
					{
						totalPrizeLab.text,
						storeRef.costName
					}, delegate
					{
						GameCenter.mallMng.C2S_BuyItem((int)curWndType, (int)storeInfo.cell_id, buyNum);
						// Recalculates maxNum and the labels from the current storeInfo right
						// after the request is sent.
						RefreshBuyNum();
					}, delegate
					{
					});
				}
			}
		}
	}

	private void ClickRefresh(GameObject go)
	{
		// Shows the refresh cost for confirmation. The diamond balance is checked only after the
		// player accepts.
		GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.Refresh, new string[1] { curMallRef.refrshCost.ToString() }, delegate
		{
			if (curMallRef.refrshCost > GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount)
			{
				GameCenter.messageMng.AddClientMsg((int)UIInfoMessage.NeedMoreMoney, new string[1] { new EquipmentInfo((int)MallInfo.DIAMOND, EquipmentBelongTo.PREVIEW).ItemName });
			}
			else
			{
				GameCenter.mallMng.C2S_AskRefresh((ushort)MessageCode.MallManuelRefresh, (int)curWndType);
			}
		}, delegate
		{
		});
	}

	private void CloseWnd(GameObject _obj)
	{
		GameCenter.uIMng.ReleaseGUI(GUIType.DUNGEONSTORE);
	}

	/// <summary>
	/// The arguments are ignored, so any base attribute update refreshes the balance label.
	/// </summary>
	public void RefProp(ActorBaseTag _tag, int _i, bool _a)
	{
		MoneyNumChange();
	}

	private void MoneyNumChange()
	{
		if (curMallRef != null)
		{
			moneyNum.text = GameCenter.inventoryMng.GetNumberByType(curMallRef.mianRes).ToString();
		}
	}

	private void OpenAdventureWnd()
	{
		GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.NONE);
	}

	public void AddBuyNum()
	{
		// Steps by 10 once the quantity is at least 10 and there is room, and by 1 otherwise.
		// Example: with maxNum 25, 10 goes to 20, then 20 goes to 21.
		if (buyNum < maxNum)
		{
			if (buyNum >= 10 && buyNum + 10 <= maxNum)
			{
				buyNum += 10;
			}
			else
			{
				buyNum++;
			}
		}
		else
		{
			// At or above the cap, the quantity snaps to maxNum, or to 1 when maxNum is 0, and a
			// cannot-buy-more message is shown.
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
		buyNumLab.text = "[b]" + buyNum;
		totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum);
	}

	public void ReduceBuyNum()
	{
		// The quantity never drops below 1.
		if (buyNum <= 1)
		{
			return;
		}
		buyNum--;
		buyNumLab.text = "[b]" + buyNum;
		totalPrizeLab.text = "[b]" + (storeRef.costNum * storeRef.discountRate * curMallRef.discountLimit / 10000 * buyNum);
	}
}
